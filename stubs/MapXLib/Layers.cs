// Stand-in for the MapX interop assembly (the control is Windows-only); layers of features held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// The control's wrapper draws the features a layer holds.
[assembly: InternalsVisibleTo("AxInterop.MapXLib")]

namespace MapXLib
{
    public class Layer
    {
        private readonly List<Feature> features = new List<Feature>();

        public string Name { get; set; }
        public bool AutoLabel { get; set; }
        public LabelProperties LabelProperties { get; private set; } = new LabelProperties();

        internal IList<Feature> Features
        {
            get { return features; }
        }

        /// <summary>
        /// Stores a copy of the feature and returns the stored copy.
        /// </summary>
        public Feature AddFeature(Feature Source, [Optional] object RowValues)
        {
            Feature feature = Source.Copy();
            features.Add(feature);
            return feature;
        }

        /// <summary>
        /// Throws COMException for a feature that is not in this layer.
        /// </summary>
        public void DeleteFeature(Feature Feature)
        {
            if (!features.Remove(Feature))
            {
                throw new COMException("The feature is not in layer " + Name);
            }
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Around(features.SelectMany(f => f.AllPoints())); }
        }

        /// <summary>
        /// Batched access is for files on disk; an in-memory layer is always open.
        /// </summary>
        public void BeginAccess(LayerBeginAccessConstants BeginAccessType)
        {
        }

        public void EndAccess([Optional] object EndAccessType)
        {
        }
    }

    public class LabelProperties
    {
        public bool Overlap { get; set; }
        public PositionConstants Position { get; set; }
        public LineTypeConstants LineType { get; set; }
        public short Offset { get; set; }
        public Style Style { get; set; } = new StyleClass();
        public bool Visible { get; set; }
    }

    /// <summary>
    /// Layers of the map, top first; indexes are 1-based, names are matched ignoring case.
    /// </summary>
    public class Layers : IEnumerable
    {
        private readonly List<Layer> layers = new List<Layer>();

        public int Count
        {
            get { return layers.Count; }
        }

        public Layer this[object Index]
        {
            get { return layers[IndexOf(Index)]; }
        }

        /// <summary>
        /// Adds the layer LayerInfo describes (its "Name" parameter names it) at the top.
        /// </summary>
        public Layer Add(LayerInfo LayerInfo, [Optional] object Position)
        {
            Layer layer = new Layer();
            layer.Name = (string)LayerInfo.Parameters["Name"];
            layers.Insert(0, layer);
            return layer;
        }

        public void Remove(object Index)
        {
            layers.RemoveAt(IndexOf(Index));
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Around(layers.SelectMany(l => l.Features).SelectMany(f => f.AllPoints())); }
        }

        /// <summary>
        /// Shows the layer names, top first.
        /// </summary>
        public void LayersDlg([Optional] object HelpFile, [Optional] object HelpID)
        {
            MessageBox.Show(string.Join(Environment.NewLine, layers.Select(l => l.Name).ToArray()), "Layers");
        }

        public IEnumerator GetEnumerator()
        {
            return layers.GetEnumerator();
        }

        private int IndexOf(object index)
        {
            int position = index is string
                ? layers.FindIndex(l => string.Equals(l.Name, (string)index, StringComparison.OrdinalIgnoreCase))
                : Convert.ToInt32(index) - 1;
            if (position < 0 || position >= layers.Count)
            {
                throw new COMException("No layer " + index);
            }
            return position;
        }
    }

    /// <summary>
    /// Describes a layer to create: its type and named parameters.
    /// </summary>
    public class LayerInfo
    {
        internal readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public LayerInfoTypeConstants Type { get; set; }

        public void AddParameter(string Name, object Value)
        {
            Parameters[Name] = Value;
        }
    }

    public class LayerInfoClass : LayerInfo
    {
    }

    /// <summary>
    /// Field definitions of a new table: name to maximum string width.
    /// </summary>
    public class Fields
    {
        internal readonly Dictionary<string, int> StringFields = new Dictionary<string, int>();

        public void AddStringField(string Name, int Width, [Optional] object Indexed)
        {
            StringFields.Add(Name, Width);
        }
    }

    public class FieldsClass : Fields
    {
    }
}
