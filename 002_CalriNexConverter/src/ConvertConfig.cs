/*
 * Defines the conversion settings tree (an ID, LOD settings, elimination rules and a list of
 * per-level entity, quilt and cable tolerances) and converts it to and from XML with one shared
 * XmlSerializer. The constructors create every child object, so a new config has no null members
 * before anything is loaded into it. Loading copies the four properties of the deserialized object
 * into the caller's instance, so any code already holding that instance sees the loaded values.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CalriNex.Converter
{
    /// <summary>
    /// 线性公差和角度公差。
    /// </summary>
    public class Tolerance
    {
        public double LinerTor { get; set; }
        public double AngleTor { get; set; }
    }

    /// <summary>
    /// 一个LOD级别的实体、曲面片和线缆公差。
    /// </summary>
    public class ToleranceConfig
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one delegates to the other
        /// with level 0.
        /// </summary>
        public ToleranceConfig() : this(0)
        {
        }

        public ToleranceConfig(int level)
        {
            Level = level;
            TolEntity = new Tolerance();
            TolQuilt = new Tolerance();
            TolCable = new Tolerance();
        }

        public int Level { get; set; }
        public Tolerance TolEntity { get; set; }
        public Tolerance TolQuilt { get; set; }
        public Tolerance TolCable { get; set; }
    }

    /// <summary>
    /// 转换设置：LOD设置、剔除规则和各级公差。
    /// </summary>
    public class ConvertConfig
    {
        public ConvertConfig()
        {
            LODConfig = new LODToleranceConfigWin();
            Eliminate = new EliminateWin();
            ToleranceLevels = new List<ToleranceConfig>();
        }

        public string ID { get; set; }
        public LODToleranceConfigWin LODConfig { get; set; }
        public EliminateWin Eliminate { get; set; }
        public List<ToleranceConfig> ToleranceLevels { get; set; }
    }

    /// <summary>
    /// 转换设置与XML文本之间的读写。
    /// </summary>
    public static class ConvertConfigUtil
    {
        /// <summary>
        /// Building an XmlSerializer is costly, so one instance is reused for every load and save.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(ConvertConfig));

        public static ConvertConfig Load(ConvertConfig config, string path)
        {
            return LoadFromString(config, File.ReadAllText(path));
        }

        public static ConvertConfig LoadFromString(ConvertConfig config, string text)
        {
            // Malformed XML throws here, before any copying, so the target config is left
            // unchanged in that case.
            ConvertConfig read = (ConvertConfig)serializer.Deserialize(new StringReader(text));
            config.ID = read.ID;
            config.LODConfig = read.LODConfig;
            config.Eliminate = read.Eliminate;
            // The list is replaced rather than merged, so the target keeps no levels from before
            // the load.
            config.ToleranceLevels = read.ToleranceLevels;
            return config;
        }

        /// <summary>
        /// StringWriter reports UTF-16 as its encoding, so the XML declaration in the returned text
        /// says utf-16.
        /// </summary>
        public static string ToString(ConvertConfig config)
        {
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, config);
            return writer.ToString();
        }
    }
}
