// Stand-in for the two LitJson types the project's LitJson pieces name (types only; nothing else uses LitJson).
namespace LitJson
{
	public class JsonWriter
	{
	}

	public interface IJsonWrapper
	{
	}
}
