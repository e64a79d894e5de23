/*
 * Base for property converters: it reports that conversion to PropertyMeasure is possible and
 * defers every other target type to TypeConverter.
 */
using System;
using System.ComponentModel;

namespace FilePageNavigator
{
    public abstract class PropertyTypeConverter : TypeConverter
    {
        protected PropertyTypeConverter()
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof (PropertyMeasure))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
    }
}
