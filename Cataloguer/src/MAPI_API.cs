/*
 * Queues recipients and attachments as native-layout structures in two lists, and Send copies each
 * list into one unmanaged block, points a MapiMessage at those blocks and calls MAPISendMail. The
 * blocks and the strings marshalled into them are freed in a finally, whatever the call returns.
 * Both lists persist across sends, so Reset must come before building a new message. LastError
 * keeps the last result for Error to describe.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Cataloguer
{
	/// <summary>
	/// A Simple MAPI client: recipients and attachments are gathered, then Send hands them to the
	/// mail client as one message through MAPISendMail. Error gives the text of the last MAPI code.
	/// </summary>
	public class MAPI_API
	{
		/// <summary>
		/// Recipient classes and the logon flag as Simple MAPI defines them; MAPI_LOGON_UI lets
		/// MAPI show a logon dialog when one is needed.
		/// </summary>
		private const int MAPI_TO = 1;
		private const int MAPI_CC = 2;
		private const int MAPI_LOGON_UI = 0x00000001;

		/// <summary>
		/// Sequential ANSI layout keeps each struct in the native field order; strings become ANSI
		/// pointers, and null strings become null pointers.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct MapiMessage
		{
			public int ulReserved;
			public string lpszSubject, lpszNoteText, lpszMessageType, lpszDateReceived, lpszConversationID;
			public int flFlags;
			public IntPtr lpOriginator;
			public int nRecipCount;
			public IntPtr lpRecips;
			public int nFileCount;
			public IntPtr lpFiles;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct MapiRecipDesc
		{
			public int ulReserved, ulRecipClass;
			public string lpszName, lpszAddress;
			public int ulEIDSize;
			public IntPtr lpEntryID;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct MapiFileDesc
		{
			public int ulReserved, flFlags, nPosition;
			public string lpszPathName, lpszFileName;
			public IntPtr lpFileType;
		}

		/// <summary>
		/// Returns the MAPI result code, where zero means success.
		/// </summary>
		[DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
		private static extern int MAPISendMail(IntPtr lhSession, IntPtr ulUIParam, ref MapiMessage lpMessage, int flFlags, int ulReserved);

		/// <summary>
		/// Boxed structures in the order they were added, which is the order MAPI receives them.
		/// </summary>
		private ArrayList Recipients = new ArrayList();
		private ArrayList Attachments = new ArrayList();
		private int LastError = 0;

		public void Reset()
		{
			Recipients.Clear();
			Attachments.Clear();
			LastError = 0;
		}

		public void AddRecip(string Address, string Name, bool CC)
		{
			MapiRecipDesc Recipient = new MapiRecipDesc();
			Recipient.ulRecipClass = CC ? MAPI_CC : MAPI_TO;
			Recipient.lpszAddress = Address.Trim();
			// A null name makes the display name the trimmed address.
			Recipient.lpszName = Name == null ? Recipient.lpszAddress : Name;
			Recipients.Add(Recipient);
		}

		public void Attach(string FileName)
		{
			MapiFileDesc Attachment = new MapiFileDesc();
			// Minus one gives the attachment no position in the body text.
			Attachment.nPosition = -1;
			Attachment.lpszPathName = FileName;
			Attachment.lpszFileName = System.IO.Path.GetFileName(FileName);
			Attachments.Add(Attachment);
		}

		public bool Send(string Subject, string Text)
		{
			MapiMessage Message = new MapiMessage();
			Message.lpszSubject = Subject;
			Message.lpszNoteText = Text;
			Message.nRecipCount = Recipients.Count;
			Message.lpRecips = Marshal(Recipients, typeof(MapiRecipDesc));
			Message.nFileCount = Attachments.Count;
			Message.lpFiles = Marshal(Attachments, typeof(MapiFileDesc));
			try
			{
				// A zero session lets MAPI log on for this call only, and a zero window handle
				// gives its dialogs no parent.
				LastError = MAPISendMail(IntPtr.Zero, IntPtr.Zero, ref Message, MAPI_LOGON_UI, 0);
			}
			finally
			{
				// Freed with the same counts that sized the blocks, even when the call throws.
				Free(Message.lpRecips, Recipients.Count, typeof(MapiRecipDesc));
				Free(Message.lpFiles, Attachments.Count, typeof(MapiFileDesc));
			}
			return LastError == 0;
		}

		/// <summary>
		/// Lays the structures out one after another in unmanaged memory, as MAPI reads arrays.
		/// </summary>
		private static IntPtr Marshal(ArrayList Items, Type ItemType)
		{
			// An empty list gives a null pointer to go with a zero count in the message.
			if (Items.Count == 0)
				return IntPtr.Zero;
			int Size = System.Runtime.InteropServices.Marshal.SizeOf(ItemType);
			IntPtr Block = System.Runtime.InteropServices.Marshal.AllocHGlobal(Size * Items.Count);
			// Item i goes at offset i times Size, so three recipients of size S sit at 0, S and
			// 2S.
			for (int i = 0; i < Items.Count; i++)
				System.Runtime.InteropServices.Marshal.StructureToPtr(Items[i], new IntPtr(Block.ToInt64() + i * Size), false);
			return Block;
		}

		private static void Free(IntPtr Block, int Count, Type ItemType)
		{
			if (Block == IntPtr.Zero)
				return;
			int Size = System.Runtime.InteropServices.Marshal.SizeOf(ItemType);
			for (int i = 0; i < Count; i++)
				System.Runtime.InteropServices.Marshal.DestroyStructure(new IntPtr(Block.ToInt64() + i * Size), ItemType);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(Block);
		}

		/// <summary>
		/// The text of the last MAPI result code.
		/// </summary>
		public string Error()
		{
			// Unlisted codes, such as 7 or anything above 26, give "MAPI error" followed by the
			// number.
			switch (LastError)
			{
				case 0: return "OK";
				case 1: return "User abort";
				case 2: return "General MAPI failure";
				case 3: return "MAPI login failure";
				case 4: return "Disk full";
				case 5: return "Insufficient memory";
				case 6: return "Access denied";
				case 8: return "Too many sessions";
				case 9: return "Too many files were specified";
				case 10: return "Too many recipients were specified";
				case 11: return "A specified attachment was not found";
				case 12: return "Attachment open failure";
				case 13: return "Attachment write failure";
				case 14: return "Unknown recipient";
				case 15: return "Bad recipient type";
				case 16: return "No messages";
				case 17: return "Invalid message";
				case 18: return "Text too large";
				case 19: return "Invalid session";
				case 20: return "Type not supported";
				case 21: return "A recipient was specified ambiguously";
				case 22: return "Message in use";
				case 23: return "Network failure";
				case 24: return "Invalid edit fields";
				case 25: return "Invalid recipients";
				case 26: return "Not supported";
				default: return "MAPI error " + LastError;
			}
		}
	}
}
