using Sedge.Core.FileSystemWrap.Utils;

namespace Sedge.Core.Configuration.Transport
{
  /// <summary>
  /// Email transport class.
  /// </summary>
  public class EmailTransport : ITransport
  {
    private Options _options;
    // TO:
    private string _to = string.Empty;
    // Subject:
    private string _subject = string.Empty;
    // Body:
    private string _body = string.Empty;

    #region ITransport Members
    /// <summary>
    /// Gets or sets the options.
    /// </summary>
    public Options Options
    {
      get { return _options; }
      set
      {
        // Recipient, subject and body are read once when Options is assigned; later changes to
        // that object are not seen. Assigning null keeps the previous values.
        _options = value;
        if (_options != null)
        {
          // get "to" property.
          _to = _options.GetGeneralOption("To", "to");
          // get "subject" property.
          _subject = _options.GetGeneralOption("Subject", "subject");
          // get "body" property.
          _body = _options.GetGeneralOption("Body", "body");
        }
      }
    }

    /// <summary>
    /// Determines whether this instance can send the
    /// specified suite.
    /// </summary>
    /// <param name="suite">The suite.</param>
    /// <returns>
    ///   <c>true</c> if this instance can send the specified suite; otherwise, <c>false</c>.
    /// </returns>
    public bool CanSend(Suite suite)
    {
      // Only a recipient is required; an empty subject or body does not block sending.
      return !string.IsNullOrEmpty(_to);
    }

    /// <summary>
    /// Performs transport of Report files.
    /// </summary>
    /// <param name="suite">Suite instance.</param>
    /// <param name="path">Compressed file path.</param>
    public void Send(Suite suite, string path)
    {
      // Without a recipient this returns quietly, so MAPI is never reached.
      if (!CanSend(suite))
      {
        return;
      }

      var mapi = new MAPI();
      mapi.AddRecipientTo(_to);
      mapi.AddAttachment(path);
      mapi.SendMailPopup(_subject, _body);
    }
    #endregion

  }
}
