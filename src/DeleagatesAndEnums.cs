/*
 * Shared top-level enums, delegates and serialization contracts. Four interfaces each pair
 * Serialize with Deserialize, over binary streams, JSON nodes, whole XML documents or XML streams.
 * Alongside them are dialog and scene-loaded handlers and URL and storage-scope choices.
 */
using Hive.Ads;
using Hive.InAppPurchases;
using Hive.NativeDialogs;

public enum AppUrlType
{
	PlatformDefault,
	Http,
	AppLink
}

public delegate void DialogHandler(Dialog sender, string result);

public interface IBinarySerializable
{
	void Serialize(System.IO.BinaryWriter writer);
	void Deserialize(System.IO.BinaryReader reader);
}

public interface IJsonSerializable
{
	void Serialize(Hive.Json.JsonNode node);
	void Deserialize(Hive.Json.JsonNode node);
}

public interface IXmlDocumentSerializable
{
	void Serialize(System.Xml.XmlDocument xml);
	void Deserialize(System.Xml.XmlDocument xml);
}

public interface IXmlSerializable
{
	void Serialize(System.Xml.XmlWriter writer);
	void Deserialize(System.Xml.XmlReader reader);
}

/// <summary>
/// Values are explicit, so adding or reordering members does not change them.
/// </summary>
public enum Layers
{
	Default = 0,
	Dialogs = 8,
	Shared = 9
}

public delegate void SceneLoadedHandler(UnityEngine.SceneManagement.Scene scene);

public enum StorageScope
{
	Active,
	Backup,
	Temp
}
