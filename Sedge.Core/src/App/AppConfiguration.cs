namespace Sedge.Core.App
{
  /// <summary>
  /// Holds the configuration file information
  /// </summary>
  public class AppConfiguration
  {
    /// <summary>
    /// Gets or sets the default suite.
    /// </summary>
    /// <value>
    /// The default suite.
    /// </value>
    public string DefaultSuite { get; set; }
    /// <summary>
    /// Gets or sets the default application.
    /// </summary>
    /// <value>
    /// The default application.
    /// </value>
    public string DefaultApplication { get; set; }
    /// <summary>
    /// Gets or sets the search folder.
    /// </summary>
    /// <value>
    /// The search folder.
    /// </value>
    public string SearchFolder { get; set; }
    /// <summary>
    /// Gets or sets the default folder.
    /// </summary>
    /// <value>
    /// The default folder.
    /// </value>
    public string DefaultFolder { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="AppConfiguration"/> class.
    /// </summary>
    public AppConfiguration()
    {
      // All fields start empty, not null, but ParseAppConfig overwrites three of them with
      // AppSettings values, which are null for a missing key. The SearchFolder setting is stored
      // in DefaultFolder there.
      DefaultFolder = string.Empty;
      SearchFolder = string.Empty;
      DefaultApplication = string.Empty;
      DefaultSuite = string.Empty;
    }
  }
}
