namespace Cataloguer
{
	/// <summary>
	/// A Simple MAPI client: recipients and attachments gathered, then sent as one message.
	/// </summary>
	public class MAPI_API
	{
		public void Reset() { }
		public void AddRecip(string Address, string Name, bool CC) { }
		public void Attach(string FileName) { }
		public bool Send(string Subject, string Text) { return false; }
		public string Error() { return ""; }
	}
}
