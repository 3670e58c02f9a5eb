// Stand-in for the vendor framework's settings part (namespace RaltaLia.Settings): a settings
// container that works by reflection over the properties marked [Translation], its items, their
// change events, the attributes that describe them, and what a PropertyGrid needs to show and edit
// them. Written from its callers in src/; not the vendor's code.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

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
    /// Where a setting's (or an enum member's) texts are: the resources' base name and the keys.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class TranslationAttribute : Attribute
    {
        /// <summary>
        /// An enum member's text: its key in the resources.
        /// </summary>
        public TranslationAttribute(string resourceTypeName, string key)
            : this(resourceTypeName, 0, "", key, "")
        {
        }

        /// <summary>
        /// A setting's texts: its group order, category, name and description keys.
        /// </summary>
        public TranslationAttribute(string resourceTypeName, int order, string categoryKey, string displayNameKey, string descriptionKey)
        {
            ResourceTypeName = resourceTypeName;
            Order = order;
            CategoryKey = categoryKey;
            DisplayNameKey = displayNameKey;
            DescriptionKey = descriptionKey;
        }

        /// <summary>The resources' base name (the full name of the generated resource class).</summary>
        public string ResourceTypeName { get; private set; }
        /// <summary>The order of the setting's group.</summary>
        public int Order { get; private set; }
        /// <summary>The category key.</summary>
        public string CategoryKey { get; private set; }
        /// <summary>The name key (an enum member's key).</summary>
        public string DisplayNameKey { get; private set; }
        /// <summary>The description key.</summary>
        public string DescriptionKey { get; private set; }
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
            Step = step;
            FineStep = fineStep;
        }

        /// <summary>The coarse step.</summary>
        public float Step { get; private set; }
        /// <summary>The fine step.</summary>
        public float FineStep { get; private set; }
    }

    /// <summary>
    /// The initial limits and the display format of a numeric setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Builds the attribute; the last argument is kept as given.
        /// </summary>
        public ValidationAttribute(Type valueType, float min, float max, string format, bool flag)
        {
            ValueType = valueType;
            Min = min;
            Max = max;
            Format = format;
            Flag = flag;
        }

        /// <summary>The value's type.</summary>
        public Type ValueType { get; private set; }
        /// <summary>The lowest value allowed at first.</summary>
        public float Min { get; private set; }
        /// <summary>The highest value allowed at first.</summary>
        public float Max { get; private set; }
        /// <summary>The number format the value is shown with.</summary>
        public string Format { get; private set; }
        /// <summary>The last argument, kept as given.</summary>
        public bool Flag { get; private set; }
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
        private readonly Dictionary<string, SettingItem> itemsByName = new Dictionary<string, SettingItem>();
        #endregion

        #region Constructor
        /// <summary>
        /// Makes the items of the derived type's [Translation] properties.
        /// </summary>
        protected Setting()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length != 0 || itemsByName.ContainsKey(property.Name))
                {
                    continue;
                }
                TranslationAttribute translation = (TranslationAttribute)Attribute.GetCustomAttribute(property, typeof(TranslationAttribute), true);
                if (translation == null)
                {
                    continue;
                }
                SettingItem item = new SettingItem(this, property, translation);
                items.Add(item);
                itemsByName.Add(property.Name, item);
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
        /// <exception cref="ArgumentException">No [Translation] property has that name.</exception>
        public SettingItem this[string propertyName]
        {
            get
            {
                SettingItem item;
                if (propertyName == null || !itemsByName.TryGetValue(propertyName, out item))
                {
                    throw new ArgumentException("No setting named \"" + propertyName + "\" in " + GetType().Name + ".", "propertyName");
                }
                return item;
            }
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
        /// Sends every setting: <see cref="WriteSetting"/> for each item by default.
        /// </summary>
        public virtual void WriteAllSettings()
        {
            foreach (SettingItem item in items)
            {
                WriteSetting(item.PropertyName);
            }
        }
        #endregion

        #region Internal Methods
        internal void RaiseSettingsChanged(SettingItem item)
        {
            SettingsHandler handler = SettingsChanged;
            if (handler != null)
            {
                handler(this, new SettingEventArgs(item));
            }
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
            return GetVisibleProperties(null);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return GetVisibleProperties(attributes);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// One descriptor per visible item that matches the filter.
        /// </summary>
        private PropertyDescriptorCollection GetVisibleProperties(Attribute[] filter)
        {
            List<PropertyDescriptor> result = new List<PropertyDescriptor>();
            foreach (SettingItem item in items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                SettingPropertyDescriptor descriptor = new SettingPropertyDescriptor(item);
                if (Matches(descriptor, filter))
                {
                    result.Add(descriptor);
                }
            }
            return new PropertyDescriptorCollection(result.ToArray(), true);
        }

        private static bool Matches(PropertyDescriptor descriptor, Attribute[] filter)
        {
            if (filter == null)
            {
                return true;
            }
            foreach (Attribute wanted in filter)
            {
                if (wanted == null)
                {
                    continue;
                }
                Attribute present = descriptor.Attributes[wanted.GetType()];
                if (present == null ? !wanted.IsDefaultAttribute() : !wanted.Match(present))
                {
                    return false;
                }
            }
            return true;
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
        private readonly ValidationAttribute validation;
        private object bottom;
        private object up;
        private bool visible = true;
        private bool readOnly;
        private object[] allowedEnumValues;
        #endregion

        #region Constructor
        internal SettingItem(Setting owner, PropertyInfo property, TranslationAttribute translation)
        {
            this.owner = owner;
            this.property = property;
            this.translation = translation;
            validation = (ValidationAttribute)Attribute.GetCustomAttribute(property, typeof(ValidationAttribute), true);
            if (validation != null)
            {
                bottom = ToBound(validation.Min);
                up = ToBound(validation.Max);
            }
            ReadOnlyAttribute readOnlyAttribute = (ReadOnlyAttribute)Attribute.GetCustomAttribute(property, typeof(ReadOnlyAttribute), true);
            readOnly = readOnlyAttribute != null && readOnlyAttribute.IsReadOnly;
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

        /// <summary>The property's type.</summary>
        public Type PropertyType
        {
            get { return property.PropertyType; }
        }

        /// <summary>
        /// The property's value, boxed in the property's type. Setting it converts the value to
        /// that type, refuses a number outside [Bottom, Up], sets the property and raises the item's
        /// SettingsChanged and then the Setting's.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">A number outside [Bottom, Up]; the message gives the range.</exception>
        public object Value
        {
            get { return property.GetValue(owner, null); }
            set
            {
                object converted = Coerce(value);
                CheckRange(converted);
                property.SetValue(owner, converted, null);

                SettingsHandler handler = SettingsChanged;
                if (handler != null)
                {
                    handler(owner, new SettingEventArgs(this));
                }
                owner.RaiseSettingsChanged(this);
            }
        }

        /// <summary>
        /// The lowest value allowed (null = none); starts from [Validation].
        /// </summary>
        public object Bottom
        {
            get { return bottom; }
            set { bottom = ToBound(value); }
        }

        /// <summary>
        /// The highest value allowed (null = none); starts from [Validation].
        /// </summary>
        public object Up
        {
            get { return up; }
            set { up = ToBound(value); }
        }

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
        /// Whether the settings grid refuses edits (from [ReadOnly] at first). Code may still set
        /// the value.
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
        public object[] AllowedEnumValues
        {
            get { return allowedEnumValues; }
            set { allowedEnumValues = value; }
        }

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
        public string Category
        {
            get { return Lookup(translation.CategoryKey) ?? translation.CategoryKey ?? ""; }
        }

        /// <summary>
        /// The description shown: the [Translation] description key's text, or nothing.
        /// </summary>
        public string Description
        {
            get { return Lookup(translation.DescriptionKey) ?? ""; }
        }

        /// <summary>
        /// The number format of [Validation] (null when none).
        /// </summary>
        public string Format
        {
            get { return validation != null ? validation.Format : null; }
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
        private string Lookup(string key)
        {
            return TranslationResources.GetString(translation.ResourceTypeName, owner.GetType().Assembly, key);
        }

        private static bool IsNumeric(Type type)
        {
            if (type.IsEnum)
            {
                return false;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A limit boxed in the property's type when that is a number.
        /// </summary>
        private object ToBound(object value)
        {
            if (value == null || !IsNumeric(PropertyType) || PropertyType.IsInstanceOfType(value))
            {
                return value;
            }
            return Convert.ChangeType(value, PropertyType, CultureInfo.InvariantCulture);
        }

        private object Coerce(object value)
        {
            Type type = PropertyType;
            if (value == null)
            {
                if (type.IsValueType)
                {
                    throw new ArgumentNullException("value", DisplayName + ": a value is needed.");
                }
                return null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                string text = value as string;
                return text != null ? Enum.Parse(type, text, true) : Enum.ToObject(type, value);
            }
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        private void CheckRange(object value)
        {
            if (value == null || !IsNumeric(PropertyType) || (bottom == null && up == null))
            {
                return;
            }
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            bool tooLow = bottom != null && number < Convert.ToDouble(bottom, CultureInfo.InvariantCulture);
            bool tooHigh = up != null && number > Convert.ToDouble(up, CultureInfo.InvariantCulture);
            if (!tooLow && !tooHigh)
            {
                return;
            }
            string message;
            if (bottom != null && up != null)
            {
                message = string.Format(CultureInfo.CurrentCulture, "{0}: the value must be between {1} and {2}.", DisplayName, bottom, up);
            }
            else if (bottom != null)
            {
                message = string.Format(CultureInfo.CurrentCulture, "{0}: the value must be at least {1}.", DisplayName, bottom);
            }
            else
            {
                message = string.Format(CultureInfo.CurrentCulture, "{0}: the value must be at most {1}.", DisplayName, up);
            }
            throw new ArgumentOutOfRangeException(message, (Exception)null);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The converter the settings grid uses: the property's [TypeConverter], or
        /// <see cref="EnumerationConverter"/> for an enum, <see cref="FloatTypeConverter"/> for a
        /// float or double, the type's own converter otherwise.
        /// </summary>
        internal TypeConverter CreateConverter()
        {
            Type converterType = null;
            TypeConverterAttribute attribute = (TypeConverterAttribute)Attribute.GetCustomAttribute(property, typeof(TypeConverterAttribute), true);
            if (attribute != null && !string.IsNullOrEmpty(attribute.ConverterTypeName))
            {
                converterType = Type.GetType(attribute.ConverterTypeName, false);
            }
            if (converterType == null)
            {
                if (PropertyType.IsEnum)
                {
                    converterType = typeof(EnumerationConverter);
                }
                else if (PropertyType == typeof(float) || PropertyType == typeof(double))
                {
                    converterType = typeof(FloatTypeConverter);
                }
                else
                {
                    return TypeDescriptor.GetConverter(PropertyType);
                }
            }
            if (converterType.GetConstructor(new Type[] { typeof(Type) }) != null)
            {
                return (TypeConverter)Activator.CreateInstance(converterType, new object[] { PropertyType });
            }
            return (TypeConverter)Activator.CreateInstance(converterType);
        }

        /// <summary>
        /// The item a converter is working for, when the context is a settings grid row.
        /// </summary>
        internal static SettingItem FromContext(ITypeDescriptorContext context)
        {
            SettingPropertyDescriptor descriptor = context != null ? context.PropertyDescriptor as SettingPropertyDescriptor : null;
            return descriptor != null ? descriptor.Item : null;
        }
        #endregion
    }

    /// <summary>
    /// A PropertyGrid row for one setting item.
    /// </summary>
    internal sealed class SettingPropertyDescriptor : PropertyDescriptor
    {
        #region Attributes
        private readonly SettingItem item;
        private TypeConverter converter;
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
            get { return item.PropertyType; }
        }

        public override string DisplayName
        {
            get { return item.DisplayName; }
        }

        public override string Category
        {
            get { return item.Category; }
        }

        public override string Description
        {
            get { return item.Description; }
        }

        public override TypeConverter Converter
        {
            get
            {
                if (converter == null)
                {
                    converter = item.CreateConverter();
                }
                return converter;
            }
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
        /// The property's attributes, with the item's current read-only state and the texts shown.
        /// </summary>
        private static Attribute[] BuildAttributes(SettingItem item)
        {
            List<Attribute> attributes = new List<Attribute>();
            foreach (Attribute attribute in Attribute.GetCustomAttributes(item.Property, true))
            {
                if (attribute is ReadOnlyAttribute || attribute is BrowsableAttribute || attribute is CategoryAttribute
                    || attribute is DisplayNameAttribute || attribute is DescriptionAttribute)
                {
                    continue;
                }
                attributes.Add(attribute);
            }
            attributes.Add(item.ReadOnly ? ReadOnlyAttribute.Yes : ReadOnlyAttribute.No);
            attributes.Add(BrowsableAttribute.Yes);
            attributes.Add(new CategoryAttribute(item.Category));
            attributes.Add(new DisplayNameAttribute(item.DisplayName));
            attributes.Add(new DescriptionAttribute(item.Description));
            return attributes.ToArray();
        }
        #endregion
    }

    #endregion

    #region Converters

    /// <summary>
    /// Shows an enum setting's members by their [Translation] text (or name) and offers the item's
    /// AllowedEnumValues, or every member when that is null.
    /// </summary>
    public class EnumerationConverter : EnumConverter
    {
        /// <summary>
        /// Builds the converter of that enum type.
        /// </summary>
        public EnumerationConverter(Type type) : base(type)
        {
        }

        /// <summary>A list is offered.</summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>Only the listed values are accepted from the list.</summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The item's AllowedEnumValues, or every member.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            SettingItem item = SettingItem.FromContext(context);
            object[] allowed = item != null ? item.AllowedEnumValues : null;
            if (allowed == null)
            {
                return new StandardValuesCollection(Enum.GetValues(EnumType));
            }
            List<object> values = new List<object>();
            foreach (object value in allowed)
            {
                if (value != null)
                {
                    values.Add(Enum.ToObject(EnumType, value));
                }
            }
            return new StandardValuesCollection(values.ToArray());
        }

        /// <summary>
        /// A member's text: its [Translation] key's text, or its name.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
            {
                return TextOf(value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// The member whose text (or name) that is.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                text = text.Trim();
                foreach (object member in Enum.GetValues(EnumType))
                {
                    if (TextOf(member) == text)
                    {
                        return member;
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        private string TextOf(object value)
        {
            string name = Enum.GetName(EnumType, value);
            if (name == null)
            {
                return value.ToString();
            }
            FieldInfo field = EnumType.GetField(name, BindingFlags.Public | BindingFlags.Static);
            TranslationAttribute translation = field != null ? (TranslationAttribute)Attribute.GetCustomAttribute(field, typeof(TranslationAttribute)) : null;
            if (translation == null)
            {
                return name;
            }
            return TranslationResources.GetString(translation.ResourceTypeName, EnumType.Assembly, translation.DisplayNameKey) ?? name;
        }
    }

    /// <summary>
    /// Shows a float (or double) setting with the format of its [Validation] and reads it back in
    /// the grid's culture.
    /// </summary>
    public class FloatTypeConverter : TypeConverter
    {
        /// <summary>Builds the converter.</summary>
        public FloatTypeConverter()
        {
        }

        /// <summary>Text can be read.</summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>Text can be written.</summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// The value formatted with the [Validation] format (general format when none).
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IFormattable number = value as IFormattable;
            if (destinationType == typeof(string) && number != null)
            {
                return number.ToString(FormatOf(context), culture ?? CultureInfo.CurrentCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// The number the text gives, in the property's type (float when unknown).
        /// </summary>
        /// <exception cref="FormatException">The text is not a number.</exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            double number;
            if (!double.TryParse(text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, culture ?? CultureInfo.CurrentCulture, out number))
            {
                throw new FormatException("\"" + text + "\" is not a number.");
            }
            Type type = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.PropertyType : typeof(float);
            if (type == typeof(double))
            {
                return number;
            }
            return (float)number;
        }

        private static string FormatOf(ITypeDescriptorContext context)
        {
            if (context == null || context.PropertyDescriptor == null)
            {
                return null;
            }
            ValidationAttribute validation = (ValidationAttribute)context.PropertyDescriptor.Attributes[typeof(ValidationAttribute)];
            return validation != null ? validation.Format : null;
        }
    }

    #endregion

    #region Resources

    /// <summary>
    /// Looks translation keys up in the resources named by [Translation].
    /// </summary>
    internal static class TranslationResources
    {
        private static readonly Dictionary<string, ResourceManager> managers = new Dictionary<string, ResourceManager>();
        private static readonly HashSet<string> missing = new HashSet<string>();

        /// <summary>
        /// The key's text in the current UI culture, or null when the key, or the resources, are missing.
        /// </summary>
        public static string GetString(string baseName, Assembly assembly, string key)
        {
            if (string.IsNullOrEmpty(baseName) || string.IsNullOrEmpty(key) || assembly == null)
            {
                return null;
            }
            string id = baseName + ", " + assembly.FullName;
            ResourceManager manager;
            lock (managers)
            {
                if (missing.Contains(id))
                {
                    return null;
                }
                if (!managers.TryGetValue(id, out manager))
                {
                    manager = new ResourceManager(baseName, assembly);
                    managers.Add(id, manager);
                }
            }
            try
            {
                return manager.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
                lock (managers)
                {
                    missing.Add(id);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    #endregion
}
