namespace Sedge.Core.App
{
  /// <summary>
  /// Command line parameters
  /// </summary>
  public class CommandLineParams
  {
    /// <summary>
    /// Gets or sets the suite.
    /// </summary>
    public string Suite { get; set; }

    /// <summary>
    /// Gets or sets the specified application.
    /// This application will be shown in Error Reporting tool
    /// when user will send a new error report.
    /// </summary>
    /// <value>The application.</value>
    public string App { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="CommandLineParams"/> is verbose.
    /// </summary>
    /// <value><c>true</c> if verbose; otherwise, <c>false</c>.</value>
    public bool Verbose { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="CommandLineParams"/> is silent.
    /// </summary>
    /// <value><c>true</c> if silent; otherwise, <c>false</c>.</value>
    public bool Silent { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="CommandLineParams"/> class.
    /// </summary>
    public CommandLineParams()
    {
      // Absent options are empty strings, never null.
      Suite = string.Empty;
      App = string.Empty;
      // Verbose starts true, so warnings print unless the parser sets it otherwise; Silent starts
      // false.
      Verbose = true;
    }
  }
}
