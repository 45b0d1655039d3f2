// Stand-in for Equin.ApplicationFramework (BindingListView): only the members the code calls.
using System;
using System.ComponentModel;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// Wraps one item of a BindingListView. It describes itself with the item's properties and
    /// names the item as their owner, so bound controls read and write the item itself.
    /// </summary>
    public class ObjectView<T> : ICustomTypeDescriptor
    {
        private readonly T item;

        public ObjectView(T item)
        {
            this.item = item;
        }

        public T Object
        {
            get { return item; }
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(item); }
        string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(item); }
        string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(item); }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(item); }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(item); }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(item); }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(item, editorBaseType); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(item); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(item, attributes); }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return TypeDescriptor.GetProperties(item); }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return TypeDescriptor.GetProperties(item, attributes); }
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return item; }
    }
}
