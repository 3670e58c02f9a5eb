// Stand-in for the vendor framework's settings part (namespace RaltaLia.Settings): a settings
// container that works by reflection over the properties marked [Translation], its items, their
// change events, the attributes that describe them, and what a PropertyGrid needs to show and edit
// them. Written from its callers in src/; not the vendor's code.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using RaltaLia.Localization;

namespace RaltaLia.Settings
{
    #region Events

    /// <summary>
    /// Handles a change of a setting item.
    /// </summary>
    public delegate void SettingsHandler(object sender, SettingEventArgs args);

    /// <summary>
    /// The arguments of a setting change: the item that changed.
    /// </summary>
    public class SettingEventArgs : EventArgs
    {
        private readonly SettingItem setting;

        /// <summary>
        /// Builds the arguments.
        /// </summary>
        public SettingEventArgs(SettingItem setting)
        {
            this.setting = setting;
        }

        /// <summary>
        /// The item that changed.
        /// </summary>
        public SettingItem Setting
        {
            get { return setting; }
        }
    }

    #endregion

    #region Attributes

    /// <summary>
    /// The keys of a setting's texts in its assembly's translation resources (an enum member's key is not used).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class TranslationAttribute : Attribute
    {
        /// <summary>
        /// An enum member's text key.
        /// </summary>
        public TranslationAttribute(string resourceTypeName, string key)
        {
        }

        /// <summary>
        /// A setting's texts: its group order, category, name and description keys.
        /// </summary>
        public TranslationAttribute(string resourceTypeName, int order, string categoryKey, string displayNameKey, string descriptionKey)
        {
            CategoryKey = categoryKey;
            DisplayNameKey = displayNameKey;
        }

        /// <summary>The category key.</summary>
        public string CategoryKey { get; private set; }
        /// <summary>The name key.</summary>
        public string DisplayNameKey { get; private set; }
    }

    /// <summary>
    /// The coarse and fine steps of a numeric setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class StepAttribute : Attribute
    {
        /// <summary>
        /// Builds the attribute.
        /// </summary>
        public StepAttribute(float step, float fineStep)
        {
        }
    }

    /// <summary>
    /// The initial limits and the display format of a numeric setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Builds the attribute; the type and the last argument are not used.
        /// </summary>
        public ValidationAttribute(Type valueType, float min, float max, string format, bool flag)
        {
            Min = min;
            Max = max;
            Format = format;
        }

        /// <summary>The lowest value allowed at first.</summary>
        public float Min { get; private set; }
        /// <summary>The highest value allowed at first.</summary>
        public float Max { get; private set; }
        /// <summary>The number format the value is shown with.</summary>
        public string Format { get; private set; }
    }

    #endregion

    #region Setting

    /// <summary>
    /// A settings container: one item per public property marked [Translation], made before the
    /// derived constructor body runs. It describes itself to a PropertyGrid as its visible items.
    /// </summary>
    public class Setting : ICustomTypeDescriptor
    {
        #region Attributes
        private readonly List<SettingItem> items = new List<SettingItem>();
        #endregion

        #region Constructor
        /// <summary>
        /// Makes the items of the derived type's [Translation] properties.
        /// </summary>
        protected Setting()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                TranslationAttribute translation = (TranslationAttribute)Attribute.GetCustomAttribute(property, typeof(TranslationAttribute), true);
                if (translation != null)
                {
                    items.Add(new SettingItem(this, property, translation));
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs after any item's Value, Visible or ReadOnly changes (args.Setting = that item).
        /// </summary>
        public event SettingsHandler SettingsChanged;
        #endregion

        #region Properties
        /// <summary>
        /// The item of that property.
        /// </summary>
        public SettingItem this[string propertyName]
        {
            get { return items.Find(item => item.Name == propertyName); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sends one setting (or runs one command) to where it applies; nothing by default.
        /// </summary>
        public virtual void WriteSetting(string name)
        {
        }

        /// <summary>
        /// Sends every setting; nothing by default.
        /// </summary>
        public virtual void WriteAllSettings()
        {
        }
        #endregion

        #region Internal Methods
        internal void RaiseSettingsChanged(SettingItem item)
        {
            SettingsChanged?.Invoke(this, new SettingEventArgs(item));
        }
        #endregion

        #region ICustomTypeDescriptor
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return null;
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return null;
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return GetVisibleProperties();
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return GetVisibleProperties();
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// One descriptor per visible item (all are browsable, so the grid's filter is not applied).
        /// </summary>
        private PropertyDescriptorCollection GetVisibleProperties()
        {
            List<PropertyDescriptor> result = new List<PropertyDescriptor>();
            foreach (SettingItem item in items)
            {
                if (item.Visible)
                {
                    result.Add(new SettingPropertyDescriptor(item));
                }
            }
            return new PropertyDescriptorCollection(result.ToArray(), true);
        }
        #endregion
    }

    /// <summary>
    /// One setting: a [Translation] property of a <see cref="Setting"/>, with its limits, its
    /// visibility and its texts.
    /// </summary>
    public class SettingItem
    {
        #region Attributes
        private readonly Setting owner;
        private readonly PropertyInfo property;
        private readonly TranslationAttribute translation;
        private bool visible = true;
        private bool readOnly;
        #endregion

        #region Constructor
        internal SettingItem(Setting owner, PropertyInfo property, TranslationAttribute translation)
        {
            this.owner = owner;
            this.property = property;
            this.translation = translation;
            ValidationAttribute validation = (ValidationAttribute)Attribute.GetCustomAttribute(property, typeof(ValidationAttribute), true);
            if (validation != null)
            {
                Bottom = validation.Min;
                Up = validation.Max;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs on every assignment of <see cref="Value"/>, before the Setting's own event.
        /// </summary>
        public event SettingsHandler SettingsChanged;
        #endregion

        #region Properties
        /// <summary>The property's name.</summary>
        public string Name
        {
            get { return property.Name; }
        }

        /// <summary>The property's name (the key of <c>Setting[...]</c>).</summary>
        public string PropertyName
        {
            get { return property.Name; }
        }

        /// <summary>
        /// The property's value, boxed in the property's type. Setting it refuses a number outside
        /// [Bottom, Up], sets the property and raises the item's SettingsChanged and then the
        /// Setting's.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">A number outside [Bottom, Up]; the message gives the range.</exception>
        public object Value
        {
            get { return property.GetValue(owner, null); }
            set
            {
                if (Bottom != null && ((float)value < (float)Bottom || (float)value > (float)Up))
                {
                    throw new ArgumentOutOfRangeException(string.Format("{0}: the value must be between {1} and {2}.", DisplayName, Bottom, Up), (Exception)null);
                }
                property.SetValue(owner, value, null);
                SettingsChanged?.Invoke(owner, new SettingEventArgs(this));
                owner.RaiseSettingsChanged(this);
            }
        }

        /// <summary>
        /// The lowest value allowed (a float; null = none); starts from [Validation].
        /// </summary>
        public object Bottom { get; set; }

        /// <summary>
        /// The highest value allowed (a float); starts from [Validation].
        /// </summary>
        public object Up { get; set; }

        /// <summary>
        /// Whether the settings grid shows the item (true at first).
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    owner.RaiseSettingsChanged(this);
                }
            }
        }

        /// <summary>
        /// Whether the settings grid refuses edits (false at first). Code may still set the value.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (readOnly != value)
                {
                    readOnly = value;
                    owner.RaiseSettingsChanged(this);
                }
            }
        }

        /// <summary>
        /// The enum values the settings grid offers (null = all).
        /// </summary>
        public object[] AllowedEnumValues { get; set; }

        /// <summary>
        /// The name shown: the [Translation] name key's text, or the property's name.
        /// </summary>
        public string DisplayName
        {
            get { return Lookup(translation.DisplayNameKey) ?? property.Name; }
        }

        /// <summary>
        /// The category shown: the [Translation] category key's text, or the key.
        /// </summary>
        internal string Category
        {
            get { return Lookup(translation.CategoryKey) ?? translation.CategoryKey; }
        }

        internal Setting Owner
        {
            get { return owner; }
        }

        internal PropertyInfo Property
        {
            get { return property; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The key's text in the translation resources of the settings' assembly (null when missing).
        /// </summary>
        private string Lookup(string key)
        {
            return LVLanguage.GetTranslateResManager(owner.GetType().Assembly).GetString(key);
        }
        #endregion
    }

    /// <summary>
    /// A PropertyGrid row for one setting item: its converter is the property's [TypeConverter].
    /// </summary>
    internal sealed class SettingPropertyDescriptor : PropertyDescriptor
    {
        #region Attributes
        private readonly SettingItem item;
        #endregion

        #region Constructor
        public SettingPropertyDescriptor(SettingItem item)
            : base(item.Name, BuildAttributes(item))
        {
            this.item = item;
        }
        #endregion

        #region Properties
        public SettingItem Item
        {
            get { return item; }
        }

        public override Type ComponentType
        {
            get { return item.Owner.GetType(); }
        }

        public override bool IsReadOnly
        {
            get { return item.ReadOnly; }
        }

        public override Type PropertyType
        {
            get { return item.Property.PropertyType; }
        }
        #endregion

        #region Methods
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return item.Value;
        }

        /// <summary>
        /// A value the item refuses is not taken: the grid shows why (the range) and keeps the
        /// value it had.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            try
            {
                item.Value = value;
            }
            catch (ArgumentOutOfRangeException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, item.DisplayName);
                return;
            }
            OnValueChanged(component, EventArgs.Empty);
        }

        /// <summary>
        /// The property's attributes, with the item's current read-only state, category and name.
        /// </summary>
        private static Attribute[] BuildAttributes(SettingItem item)
        {
            List<Attribute> attributes = new List<Attribute>();
            foreach (Attribute attribute in Attribute.GetCustomAttributes(item.Property, true))
            {
                if (!(attribute is ReadOnlyAttribute))
                {
                    attributes.Add(attribute);
                }
            }
            attributes.Add(item.ReadOnly ? ReadOnlyAttribute.Yes : ReadOnlyAttribute.No);
            attributes.Add(new CategoryAttribute(item.Category));
            attributes.Add(new DisplayNameAttribute(item.DisplayName));
            return attributes.ToArray();
        }
        #endregion
    }

    #endregion

    #region Converters

    /// <summary>
    /// Offers an enum setting's AllowedEnumValues, or every member when that is null.
    /// </summary>
    public class EnumerationConverter : EnumConverter
    {
        /// <summary>
        /// Builds the converter of that enum type.
        /// </summary>
        public EnumerationConverter(Type type) : base(type)
        {
        }

        /// <summary>
        /// The item's AllowedEnumValues, or every member.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object[] allowed = (context?.PropertyDescriptor as SettingPropertyDescriptor)?.Item.AllowedEnumValues;
            return new StandardValuesCollection(allowed ?? Enum.GetValues(EnumType));
        }
    }

    /// <summary>
    /// Shows a float setting with the format of its [Validation] and reads it back in the grid's
    /// culture.
    /// </summary>
    public class FloatTypeConverter : TypeConverter
    {
        /// <summary>Text can be read.</summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// The value formatted with the [Validation] format (general format when none).
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is float)
            {
                ValidationAttribute validation = (ValidationAttribute)context?.PropertyDescriptor?.Attributes[typeof(ValidationAttribute)];
                return ((float)value).ToString(validation?.Format, culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// The float the text gives.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            return text != null ? float.Parse(text, culture) : base.ConvertFrom(context, culture, value);
        }
    }

    #endregion
}
