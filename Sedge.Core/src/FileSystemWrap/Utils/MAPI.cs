/*
 * Opens a new mail message in the user's mail client through Simple MAPI. Callers first queue
 * recipients and attachment paths. SendMailPopup then copies them into unmanaged arrays of the
 * native record layouts and calls MAPISendMail, so the client shows the message for editing. It
 * frees every block it allocated whether or not the call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.FileSystemWrap.Utils
{
  /// <summary>
  /// Sends mail through the Simple MAPI of MAPI32.DLL, letting the mail client show the message.
  /// </summary>
  public class MAPI
  {
    private const int MapiLogonUI = 0x1;
    /// <summary>
    /// Together with MapiLogonUI, these flags let MAPI ask the user to log on when needed and show
    /// the compose dialog instead of sending silently.
    /// </summary>
    private const int MapiDialog = 0x8;
    private const int MapiTo = 1;

    private readonly List<MapiRecipDesc> _recipients = new List<MapiRecipDesc>();
    private readonly List<string> _attachments = new List<string>();

    public void AddRecipientTo(string email)
    {
      // Only the display name is filled in and the address stays null, which leaves the mail
      // client to resolve the e-mail given here.
      _recipients.Add(new MapiRecipDesc { recipClass = MapiTo, name = email });
    }

    public void AddAttachment(string path)
    {
      _attachments.Add(path);
    }

    /// <summary>
    /// Shows the message in the mail client; a failure is shown to the user with its code.
    /// </summary>
    public void SendMailPopup(string subject, string body)
    {
      var message = new MapiMessage { subject = subject, noteText = body };
      var allocated = new List<IntPtr>();
      try
      {
        message.recips = ToArray(_recipients, allocated);
        message.recipCount = _recipients.Count;
        // A position of -1 keeps the client from placing the attachment at a point in the body
        // text.
        var files = _attachments.ConvertAll(path => new MapiFileDesc { position = -1, path = path });
        message.files = ToArray(files, allocated);
        message.fileCount = files.Count;

        var error = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiLogonUI | MapiDialog, 0);
        // Code 0 is success and 1 means the user cancelled the dialog, so only higher codes are
        // shown.
        if (error > 1)
        {
          Services.Communications.Error(string.Format(Strings.MsgMAPISendError, error));
        }
      }
      finally
      {
        allocated.ForEach(Marshal.FreeHGlobal);
      }
    }

    private static IntPtr ToArray<T>(List<T> items, List<IntPtr> allocated)
    {
      if (items.Count == 0)
      {
        return IntPtr.Zero;
      }
      // Items sit back to back in one block; with three recipients of size bytes each, the third
      // is written at offset 2 × size.
      var size = Marshal.SizeOf(typeof(T));
      var array = Marshal.AllocHGlobal(size * items.Count);
      // The block is recorded before it is filled, so the caller's finally frees it even if
      // marshaling an item throws.
      allocated.Add(array);
      for (var i = 0; i < items.Count; i++)
      {
        Marshal.StructureToPtr(items[i], new IntPtr(array.ToInt64() + i * size), false);
      }
      return array;
    }

    [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
    private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

    /// <summary>
    /// Field order and ANSI strings must match the native record, so fields cannot be reordered or
    /// removed. Because this is a class, it is passed to the native call by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private class MapiMessage
    {
      public int reserved;
      public string subject;
      public string noteText;
      public string messageType;
      public string dateReceived;
      public string conversationID;
      public int flags;
      public IntPtr originator;
      public int recipCount;
      public IntPtr recips;
      public int fileCount;
      public IntPtr files;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct MapiRecipDesc
    {
      public int reserved;
      public int recipClass;
      public string name;
      public string address;
      public int eIDSize;
      public IntPtr entryID;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct MapiFileDesc
    {
      public int reserved;
      public int flags;
      public int position;
      public string path;
      public string name;
      public IntPtr type;
    }
  }
}
