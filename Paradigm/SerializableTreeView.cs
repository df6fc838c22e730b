/*
 * A TreeView whose top-level nodes can be saved to and loaded from a stream through an IFormatter.
 * GetObjectData stores each root node under its index as the key, and the serialization
 * constructor adds back every stored value that is a TreeNode as a root. Deserialize clears the
 * view, reads a whole view from the stream and adds clones of its roots, because a TreeNode can
 * belong to only one tree at a time.
 */
#region Using Statements
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.IO;
#endregion

namespace Paradigm
{
    [Serializable]
    public class SerializableTreeView : TreeView, ISerializable
    {
        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        #region Constructor
        public SerializableTreeView()
        {
        }
        public SerializableTreeView(SerializationInfo info, StreamingContext context)
            : this()
        {
            SerializationInfoEnumerator iter = info.GetEnumerator();
            while (iter.MoveNext())
            {
                TreeNode node = info.GetValue(iter.Name, iter.ObjectType) as TreeNode;
                // Entries that are not TreeNodes are skipped rather than raising an error.
                if (node != null)
                {
                    Nodes.Add(node);
                }
            }
        }
        #endregion
        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (TreeNode node in Nodes)
            {
                // The key is the root's index as a string, such as "0" or "1", which is unique
                // among siblings. Child nodes travel inside their parent node.
                info.AddValue(node.Index.ToString(), node);
            }
        }

        #endregion
        #region Serialization/Deserialization
        public void Serialize(Stream stream, IFormatter formatter)
        {
            formatter.Serialize(stream, this);
        }
        public void Deserialize(Stream stream, IFormatter formatter)
        {
            // The view is cleared first, so it ends up empty if the stream does not hold a
            // SerializableTreeView.
            this.Nodes.Clear();
            SerializableTreeView deserialized = formatter.Deserialize(stream) as SerializableTreeView;
            if (deserialized != null)
            {
                foreach (TreeNode node in deserialized.Nodes)
                {
                    Nodes.Add(node.Clone() as TreeNode);
                }
            }
        }
        #endregion
    }
}
