/*
 * Defines the patch manifest as a tree that XmlSerializer reads and writes: the manifest, its
 * target products with their conditional mutations, target files with their versions, and
 * per-language strings. The XmlElement attributes on arrays make each item a repeated sibling
 * element with no wrapper, and the XmlAttribute and XmlText markings choose attribute or text
 * content over child elements. PatchInstallation consumes TargetProducts, PatchId and
 * Uninstallable.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;

namespace Microsoft.DDPatch
{
    [Serializable]
    public class PatchManifest
    {
        public string PatchGuid;
        public string UnpatchGuid;
        public bool   Uninstallable;

        public string PatchId;
        public string ParentPatchId;
        public string PatchCabName;

        /// <summary>
        /// Each replaced code appears as its own ReplacedPatchGuid element; the same pattern
        /// applies to ReplacedPatchId.
        /// </summary>
        [XmlElement("ReplacedPatchGuid")]
        public string[] ReplacedPatchGuids;
        [XmlElement("ReplacedPatchId")]
        public string[] ReplacedPatchIds;

        /// <summary>
        /// Initialised so that a manifest without this element still yields an empty
        /// LocalizedString rather than null; KbArticle follows the same rule.
        /// </summary>
        public LocalizedString PatchTitle = new LocalizedString();

        /// <summary>
        /// Repeated TargetProduct elements. PatchInstallation changes these objects in place when
        /// it applies mutations.
        /// </summary>
        [XmlElement("TargetProduct")]
        public TargetProduct[] TargetProducts;
        [XmlElement("TargetFile")]
        public TargetFile[] TargetFiles;

        public LocalizedString KbArticle = new LocalizedString();
    }

    /// <summary>
    /// Serialised as &lt;TargetProduct ProductCode="..."
    /// Disabled="..."&gt;Name&lt;/TargetProduct&gt;, with Version, Language, UpgradeCode and
    /// Transform as child elements that mutations may overwrite.
    /// </summary>
    [Serializable]
    public class TargetProduct
    {
        [XmlAttribute()]
        public string ProductCode;
        public string Version;
        public string Language;
        public string UpgradeCode;
        public string Transform;
        [XmlText()]
        public string Name;

        [XmlElement("Mutation")]
        public TargetProductMutation[] Mutations;

        /// <summary>
        /// Kept as text; PatchInstallation skips the product only when this is exactly "True".
        /// </summary>
        [XmlAttribute()]
        public string Disabled;
    }
    /// <summary>
    /// Serialised as &lt;Mutation Field="..." Value="..."&gt;comment&lt;/Mutation&gt; with repeated
    /// Condition children of the form "Type:Data". Field must be one of Version, Language,
    /// UpgradeCode, Disabled or Transform to have any effect.
    /// </summary>
    [Serializable]
    public class TargetProductMutation
    {
        [XmlAttribute()]
        public string Field;
        [XmlAttribute()]
        public string Value;
        [XmlElement("Condition")]
        public string[] Conditions;

        [XmlText()]
        public string Comment;
    }
    /// <summary>
    /// FileName is an attribute, FileKey is the element's text, and TargetVersion repeats once per
    /// accepted version.
    /// </summary>
    [Serializable]
    public class TargetFile
    {
        [XmlAttribute()]
        public string FileName;
        public string InstallPath;
        [XmlElement("TargetVersion")]
        public FileVersion[] TargetVersions;
        public FileVersion UpgradeVersion;
        [XmlText()]
        public string FileKey;
        public string Component;
    }

    [Serializable]
    public class FileVersion
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances.
        /// </summary>
        public FileVersion() { }

        public FileVersion(Version version) { Version = version.ToString(); }
        public FileVersion(string version) { Version = version; }
        /// <summary>
        /// Requires at least four values, each written as eight lowercase hex digits with negatives
        /// in two's complement. Example: {1, 255, 0, -1} gives "00000001000000ff00000000ffffffff".
        /// </summary>
        public FileVersion(Int32[] hash) { Hash = String.Format(CultureInfo.InvariantCulture, "{0:x8}{1:x8}{2:x8}{3:x8}", hash[0], hash[1], hash[2], hash[3]); }

        [XmlAttribute()]
        public string Version;
        [XmlAttribute()]
        public string Hash;
        [XmlAttribute()]
        public string Language;
    }
    /// <summary>
    /// Holds one string per language as a named field, so each language becomes its own child
    /// element. The indexer and ToString select a field by locale id.
    /// </summary>
    [Serializable]
    public class LocalizedString
    {
        public string ENU;
        public string DEU;
        public string FRA;
        public string ITA;
        public string ESN;
        public string JPN;
        public string KOR;
        public string SVE;
        public string NLD;
        public string PTB;
        public string CHT;
        public string CHS;
        public string NOR;
        public string DAN;
        public string FIN;
        public string ARA;
        public string HEB;
        public string CSY;
        public string PLK;
        public string HUN;
        public string CHH;
        public string RUS;
        public string PTG;
        public string ELL;
        public string TRK;

        [XmlIgnore()]
        static public int[] AllLocales
        {
            get
            {
                // A new array is built on each read, so changing the returned array never affects
                // later calls; the order matches the indexer's cases.
                return new int[]
                {
                    1033,   // ENU
                        1031,   // DEU
                        1036,   // FRA
                        1040,   // ITA
                        3082,   // ESN
                        1041,   // JPN
                        1042,   // KOR
                        1053,   // SVE
                        1043,   // NLD
                        1046,   // PTB
                        1028,   // CHT
                        2052,   // CHS
                        1044,   // NOR
                        1030,   // DAN
                        1035,   // FIN
                        1025,   // ARA
                        1037,   // HEB
                        1029,   // CSY
                        1045,   // PLK
                        1038,   // HUN
                        3076,   // CHH
                        1049,   // RUS
                        2070,   // PTG
                        1032,   // ELL
                        1055,   // TRK
                };
            }
        }

        [XmlIgnore()]
        public string this [int lcid]
        {
            get
            {
                // An unknown locale id reads the ENU value instead of failing.
                switch (lcid)
                {
                    case 1033:  return ENU;
                    case 1031:  return DEU;
                    case 1036:  return FRA;
                    case 1040:  return ITA;
                    case 3082:  return ESN;
                    case 1041:  return JPN;
                    case 1042:  return KOR;
                    case 1053:  return SVE;
                    case 1043:  return NLD;
                    case 1046:  return PTB;
                    case 1028:  return CHT;
                    case 2052:  return CHS;
                    case 1044:  return NOR;
                    case 1030:  return DAN;
                    case 1035:  return FIN;
                    case 1025:  return ARA;
                    case 1037:  return HEB;
                    case 1029:  return CSY;
                    case 1045:  return PLK;
                    case 1038:  return HUN;
                    case 3076:  return CHH;
                    case 1049:  return RUS;
                    case 2070:  return PTG;
                    case 1032:  return ELL;
                    case 1055:  return TRK;
                    default:    return ENU;
                }
            }
            set
            {
                switch (lcid)
                {
                    case 1033:  ENU = value; break;
                    case 1031:  DEU = value; break;
                    case 1036:  FRA = value; break;
                    case 1040:  ITA = value; break;
                    case 3082:  ESN = value; break;
                    case 1041:  JPN = value; break;
                    case 1042:  KOR = value; break;
                    case 1053:  SVE = value; break;
                    case 1043:  NLD = value; break;
                    case 1046:  PTB = value; break;
                    case 1028:  CHT = value; break;
                    case 2052:  CHS = value; break;
                    case 1044:  NOR = value; break;
                    case 1030:  DAN = value; break;
                    case 1035:  FIN = value; break;
                    case 1025:  ARA = value; break;
                    case 1037:  HEB = value; break;
                    case 1029:  CSY = value; break;
                    case 1045:  PLK = value; break;
                    case 1038:  HUN = value; break;
                    case 3076:  CHH = value; break;
                    case 1049:  RUS = value; break;
                    case 2070:  PTG = value; break;
                    case 1032:  ELL = value; break;
                    case 1055:  TRK = value; break;
                    // Unlike the getter, the setter rejects an unknown locale id rather than
                    // falling back.
                    default:    throw new ArgumentOutOfRangeException("lcid");
                }
            }
        }

        public override string ToString()
        {
            // Uses the current UI culture's locale id, and falls back to ENU when that language's
            // string is null.
            string s = this[CultureInfo.CurrentUICulture.LCID];
            return (s == null) ? ENU : s;
        }
    }
}
