// Stand-in for the PropertyGridEx control: a PropertyGrid that, with ShowCustomProperties set,
// shows the items of its Item collection as properties (name, value, category, description,
// read-only, visible), with a drop-down of the item's Datasource values. Only the members the
// project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PropertyGridEx
{
    public class PropertyGridEx : PropertyGrid
    {
        private bool mostrarItens;

        public PropertyGridEx()
        {
            Item = new CustomPropertyCollection();
            // These labels and this tool strip are new controls that are never placed in the grid,
            // so changing them shows nothing on screen, unlike PropertyGridEx, which hands out the
            // grid's own doc-comment labels and tool strip.
            DocCommentDescription = new Label();
            DocCommentTitle = new Label();
            ToolStrip = new ToolStrip();
        }

        public CustomPropertyCollection Item { get; private set; }
        public Label DocCommentDescription { get; private set; }
        public Label DocCommentTitle { get; private set; }
        public Image DocCommentImage { get; set; }
        public ToolStrip ToolStrip { get; private set; }

        public bool ShowCustomProperties
        {
            get { return mostrarItens; }
            set
            {
                mostrarItens = value;
                SelectedObject = value ? new Itens(Item) : null;
            }
        }

        public override void Refresh()
        {
            if (mostrarItens)
                SelectedObject = new Itens(Item);
            base.Refresh();
        }

        /// <summary>The items as the properties of one object.</summary>
        private class Itens : CustomTypeDescriptor
        {
            private readonly CustomPropertyCollection itens;
            public Itens(CustomPropertyCollection itens) { this.itens = itens; }

            public override PropertyDescriptorCollection GetProperties()
            {
                return new PropertyDescriptorCollection(itens.Where(i => i.Visible).Select(i => (PropertyDescriptor)new Propriedade(i)).ToArray());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return GetProperties();
            }

            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                return this;
            }
        }

        private class Propriedade : PropertyDescriptor
        {
            private readonly CustomProperty item;

            public Propriedade(CustomProperty item)
                : base(item.Name, new Attribute[] { new CategoryAttribute(item.Category), new DescriptionAttribute(item.Description) })
            {
                this.item = item;
            }

            public override Type ComponentType { get { return typeof(Itens); } }
            public override bool IsReadOnly { get { return item.IsReadOnly; } }
            public override Type PropertyType { get { return item.Value == null ? typeof(string) : item.Value.GetType(); } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return item.Value; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { item.Value = value; }
            public override bool ShouldSerializeValue(object component) { return false; }

            public override TypeConverter Converter
            {
                get { return item.Datasource is IEnumerable ? new Lista(item) : base.Converter; }
            }
        }

        /// <summary>The drop-down of an item: the values of its Datasource.</summary>
        private class Lista : StringConverter
        {
            private readonly CustomProperty item;
            public Lista(CustomProperty item) { this.item = item; }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return false; }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Each value is turned to text with Convert.ToString and DisplayMember is not
                // used, whereas PropertyGridEx shows the member that DisplayMember names.
                return new StandardValuesCollection(((IEnumerable)item.Datasource).Cast<object>().Select(Convert.ToString).ToArray());
            }
        }
    }

    public class CustomProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public bool IsReadOnly { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; }
        public object Datasource { get; set; }
        public string DisplayMember { get; set; }
        public bool IsDropdownResizable { get; set; }
        public object Tag { get; set; }
    }

    public class CustomPropertyCollection : List<CustomProperty>
    {
        public void Add(string nome, object valor, bool somenteLeitura, string categoria, string descricao, bool visivel)
        {
            Add(new CustomProperty { Name = nome, Value = valor, IsReadOnly = somenteLeitura, Category = categoria, Description = descricao, Visible = visivel });
        }
    }
}
