// Stand-in for XNA 3.1 (no registry serves it): IntermediateSerializer writes and reads XNA's intermediate XML
// (the map file format): public fields, then read/write properties, in declaration order, lists as Item elements.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content.Pipeline
{
    public class InvalidContentException : Exception
    {
        public InvalidContentException(string message) : base(message) { }
    }
}

namespace Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate
{
    public static class IntermediateSerializer
    {
        /// <summary>
        /// The referenceRelocationPath argument is ignored here and in Deserialize. XNA uses it to
        /// resolve relative external reference paths.
        /// </summary>
        public static void Serialize<T>(XmlWriter output, T value, string referenceRelocationPath)
        {
            output.WriteStartDocument();
            output.WriteStartElement("XnaContent");
            output.WriteStartElement("Asset");
            output.WriteAttributeString("Type", value.GetType().FullName);
            WriteMembers(output, value);
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndDocument();
        }

        public static T Deserialize<T>(XmlReader input, string referenceRelocationPath)
        {
            // The Type attribute that Serialize writes is never read. The asset is always built as
            // T itself, so an object saved as a type derived from T comes back as a plain T. XNA
            // creates the type the attribute names.
            return (T)Read(XElement.Load(input).Element("Asset"), typeof(T));
        }

        static MemberInfo[] Members(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).Cast<MemberInfo>()
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0).OrderBy(p => p.MetadataToken))
                .Where(m => !m.IsDefined(typeof(ContentSerializerIgnoreAttribute), true)).ToArray();
        }

        static void WriteMembers(XmlWriter output, object value)
        {
            foreach (MemberInfo member in Members(value.GetType()))
                Write(output, member.Name, member is FieldInfo ? ((FieldInfo)member).GetValue(value) : ((PropertyInfo)member).GetValue(value, null));
        }

        static void Write(XmlWriter output, string name, object value)
        {
            output.WriteStartElement(name);
            string text = value == null ? null : ToText(value);
            if (value == null)
                output.WriteAttributeString("Null", "true");
            else if (text != null)
                output.WriteString(text);
            else if (value is IList)
                foreach (object item in (IList)value)
                    Write(output, "Item", item);
            else
                WriteMembers(output, value);
            output.WriteEndElement();
        }

        static string ToText(object value)
        {
            if (value is string || value is Enum)
                return value.ToString();
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is float || value is double)
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is IFormattable)
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            if (value is Vector2)
                return Join(((Vector2)value).X, ((Vector2)value).Y);
            if (value is Vector3)
                return Join(((Vector3)value).X, ((Vector3)value).Y, ((Vector3)value).Z);
            if (value is Vector4)
                return Join(((Vector4)value).X, ((Vector4)value).Y, ((Vector4)value).Z, ((Vector4)value).W);
            if (value is Point)
                return Join(((Point)value).X, ((Point)value).Y);
            if (value is Rectangle)
                return Join(((Rectangle)value).X, ((Rectangle)value).Y, ((Rectangle)value).Width, ((Rectangle)value).Height);
            if (value is Color)
            {
                Color color = (Color)value;
                return (color.A << 24 | color.R << 16 | color.G << 8 | color.B).ToString("X8");
            }
            return null;
        }

        static string Join(params object[] values)
        {
            return string.Join(" ", values.Select(ToText));
        }

        static object Read(XElement element, Type type)
        {
            if ((string)element.Attribute("Null") == "true")
                return null;
            string text = element.Value;
            string[] parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Func<int, float> f = i => float.Parse(parts[i], CultureInfo.InvariantCulture);
            Func<int, int> n = i => int.Parse(parts[i], CultureInfo.InvariantCulture);
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(bool))
                return text == "true";
            if (type.IsPrimitive)
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type == typeof(Vector2))
                return new Vector2(f(0), f(1));
            if (type == typeof(Vector3))
                return new Vector3(f(0), f(1), f(2));
            if (type == typeof(Vector4))
                return new Vector4(f(0), f(1), f(2), f(3));
            if (type == typeof(Point))
                return new Point(n(0), n(1));
            if (type == typeof(Rectangle))
                return new Rectangle(n(0), n(1), n(2), n(3));
            if (type == typeof(Color))
            {
                uint argb = uint.Parse(text, NumberStyles.HexNumber);
                return new Color((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb, (byte)(argb >> 24));
            }

            object value = Activator.CreateInstance(type);
            if (value is IList)
            {
                foreach (XElement item in element.Elements("Item"))
                    ((IList)value).Add(Read(item, type.GetGenericArguments()[0]));
                return value;
            }
            foreach (MemberInfo member in Members(type))
            {
                XElement child = element.Element(member.Name);
                if (child == null)
                    throw new InvalidContentException("XML element \"" + member.Name + "\" not found.");
                if (member is FieldInfo)
                    ((FieldInfo)member).SetValue(value, Read(child, ((FieldInfo)member).FieldType));
                else
                    ((PropertyInfo)member).SetValue(value, Read(child, ((PropertyInfo)member).PropertyType), null);
            }
            return value;
        }
    }
}
