/*
 * Plays the patch builder's part for the sample payload: reads manifest.xml with XmlSerializer and
 * writes it as manifest.dat with BinaryFormatter, as PatchExec.Manifest reads it. It is compiled
 * under the patch installer's assembly name so that the serialized types resolve to it.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Microsoft.DDPatch
{
	static class ManifestBuilder
	{
		static void Main(string[] args)
		{
			PatchManifest manifest;
			using (var xml = File.OpenRead(args[0]))
				manifest = (PatchManifest)new XmlSerializer(typeof(PatchManifest)).Deserialize(xml);
			using (var dat = File.Create(args[1]))
				new BinaryFormatter().Serialize(dat, manifest);
		}
	}
}
