using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using ParadigmEngine.TileEngine;

namespace Paradigm.Tests
{
    // What the editor tests share: a shown MainForm (Xvfb), its private members, and answers to the modal forms it shows.
    static class Editor
    {
        /// <summary>
        /// Each test process gets its own folder, so parallel runs never share files.
        /// </summary>
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "paradigm-tests-" + Guid.NewGuid());

        static EventHandler answering;

        public static MainForm Open()
        {
            // Answers a failed test left waiting.
            Application.Idle -= answering;
            Directory.CreateDirectory(Temp);
            MainForm mainForm = new MainForm();
            mainForm.Show();
            // Lets the shown form handle its pending messages before the test touches it.
            Application.DoEvents();
            return mainForm;
        }

        // A shown editor with a 64x64 tileset of 32-pixel tiles loaded, as File > Load Tile Texture does.
        public static MainForm OpenWithTileset()
        {
            MainForm mainForm = Open();
            Call(mainForm, "LoadTexture", Png("tiles", 64, 64));
            return mainForm;
        }

        // A private member of the object's class or of a class it derives from.
        static T Member<T>(object target, Func<Type, T> find) where T : MemberInfo
        {
            // A name found nowhere ends in a NullReferenceException once the walk passes object.
            for (Type type = target.GetType(); ; type = type.BaseType)
                if (find(type) != null)
                    return find(type);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return Member(target, type => type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)).Invoke(target, args);
        }

        public static void Menu(Form form, string handler)
        {
            // The handler gets a null sender, like a menu click with no source.
            Call(form, handler, null, EventArgs.Empty);
        }

        public static T Field<T>(object target, string field)
        {
            return (T)Member(target, type => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)).GetValue(target);
        }

        public static void SetField(object target, string field, object value)
        {
            Member(target, type => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)).SetValue(target, value);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Nested controls are searched too. A name that matches nothing throws on [0].
            return (T)form.Controls.Find(name, true)[0];
        }

        // Answers the modal forms the program shows next, one act each, in order.
        public static void Answer(params Action<Form>[] acts)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(acts);
            Form last = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // The topmost visible modal form is the one waiting for input.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // Idle fires many times while the same form is open. Each act must go to a new
                // form.
                if (form == null || form == last)
                    return;
                last = form;
                // Unhooking before the last act matters: a later Idle would otherwise call Dequeue
                // on an empty queue, which throws.
                if (queue.Count == 1)
                    Application.Idle -= idle;
                queue.Dequeue()(form);
            };
            // Only one answer list is live at a time, so a new one replaces the last.
            Application.Idle -= answering;
            answering = idle;
            Application.Idle += idle;
        }

        // The text of a message box (Mono's MessageBoxForm), which is then closed.
        public static string Dismiss(Form box)
        {
            // This reads a private Mono field, so it works only under Mono.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Close();
            return text;
        }

        public static string Png(string name, int width, int height)
        {
            string file = Path.Combine(Temp, name + ".png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            return file;
        }

        public static T Read<T>(string file)
        {
            using (XmlReader reader = XmlReader.Create(file))
                return IntermediateSerializer.Deserialize<T>(reader, null);
        }

        // File > Save to a new file, read back as the engine reads a map file.
        public static Map Save(MainForm mainForm)
        {
            // A fresh name per call keeps an earlier save from being read back.
            string file = Path.Combine(Temp, Guid.NewGuid() + ".xml");
            Call(mainForm, "ExportMap", file);
            return Read<Map>(file);
        }
    }
}
