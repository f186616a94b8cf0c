using System;
using BelviNia.EvviTec.Data;

namespace BelviNia.EvviTec.Tools
{
    public static class DataType
    {
        static readonly Type[] types = { typeof(ChannelBaseDataType), typeof(ChannelBaseInfoType), typeof(ChannelIOSDataType) };

        /// <summary>
        /// "Enum.Member" for the first channel data enum holding that name, else the bare name.
        /// </summary>
        public static string GetDataTypeName(string fieldName)
        {
            foreach (var t in types)
            {
                if (Enum.IsDefined(t, fieldName)) return t.Name + "." + fieldName;
            }
            return fieldName;
        }
    }
}
