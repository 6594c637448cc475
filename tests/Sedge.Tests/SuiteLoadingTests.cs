/*
 * Checks how suite files become Suite objects and how the program chooses and reads its inputs.
 * The tests cover property resolution, conditional elements, suite parts merged through
 * SearchPath, and applications with their own reports. SuiteFinderOptions.Compose picks the suite
 * file, and CommandLineParser fills option objects from switches. AnswerProperty is the custom
 * property the main suite loads from this test assembly by its class name.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Win32;
using Sedge.Core.App;
using Sedge.Core.App.CommandLineParsing;
using Sedge.Core.Configuration;
using Sedge.Core.Configuration.Property;
using Sedge.Core.Configuration.Transport;
using Xunit;

namespace Sedge.Tests
{
  /// <summary>
  /// The class that the suite's CustomProperty names.
  /// </summary>
  public class AnswerProperty : ICustomProperty
  {
    /// <summary>
    /// The option arrives already resolved, so ${title}! reaches this method as Sedge report!
    /// </summary>
    public string GetValue(Options options)
    {
      return options.GetGeneralOption("text", "Text");
    }
  }

  public class SuiteLoadingTests
  {
    private readonly string _folder = SedgeProgram.NewFolder();

    [Fact]
    public void LoadsASuiteFileWithItsParts()
    {
      // Writes the value that the version RegistryProperty reads.
      Registry.SetValue(@"HKEY_CURRENT_USER\Software\SedgeTests", "Version", "1.2");
      Directory.CreateDirectory(Path.Combine(_folder, "parts"));
      // The part is found through the SearchPath option and merged because of partial=yes. Its
      // product value Part replaces Sedge, and it adds application three after the suite's own.
      File.WriteAllText(Path.Combine(_folder, "parts", "part.sedge"), "<SuitePart name=\"Main\"><Properties>" +
        "<Property name=\"product\" value=\"Part\" /></Properties><Application name=\"three\" caption=\"Three\" /></SuitePart>");
      var file = Path.Combine(_folder, "main.sedge");
      File.WriteAllText(file, $@"<Suite name=""Main"" caption=""Main suite"" partial=""yes"">
  <Properties>
    <Property name=""product"" value=""Sedge"" />
    <Property name=""title"" value=""${{product}} report"" />
    <Property name=""skipped"" value=""x"" if-value=""${{product}}"" if-true=""empty"" />
    <RegistryProperty name=""version"" key=""HKEY_CURRENT_USER\Software\SedgeTests"" value=""Version"" />
    <RegistryProperty name=""nameless"" key=""HKEY_CURRENT_USER\Software\SedgeTests"" />
    <CustomProperty name=""answer"" assembly=""{typeof(AnswerProperty).Assembly.Location}"" value=""Answer"">
      <Option name=""text"" value=""${{title}}!"" />
    </CustomProperty>
  </Properties>
  <Setup><Option name=""SearchPath"" value=""${{sedge.this.folder}}/parts"" /></Setup>
  <Schedule>
    <Step name=""Welcome"" />
    <Step name=""Skipped"" if-value=""${{nothing}}"" if-false=""empty"" />
    <Step name=""Collect"" assembly=""${{product}}.dll""><Option name=""Caption"" value=""Go"" /></Step>
  </Schedule>
  <Report>
    <Group name=""g"" caption=""${{title}}"">
      <Page name=""p"" caption=""Page"">
        <File path=""${{sedge.this.folder}}/*.log"" />
        <Info path=""${{sedge.this.file}}"" />
        <Temp name=""Contacts"" />
        <Table caption=""T""><Option name=""k"" value=""${{version}}"" /></Table>
        <Data name=""Processes"" />
        <Data name=""Nothing"" />
      </Page>
    </Group>
  </Report>
  <Application name=""one"" caption=""Replaced"" />
  <Application name=""one"" caption=""One"">
    <Report><Group name=""a"" caption=""A""><Page name=""q"" caption=""Q"" /></Group></Report>
  </Application>
  <Application name=""two"" caption=""Two"" />
  <Transport name=""Email""><Option name=""To"" value=""support@contoso.example"" /></Transport>
</Suite>");

      // AppName two selects the application whose caption is Two.
      var suite = SuiteFinder.GetSuite(new SuiteFinderOptions { SuiteFile = file, RootFolder = _folder, AppName = "two" });

      Assert.Equal("Main suite", suite.Caption);
      Assert.Equal(_folder, suite.RootFolder);
      Assert.Equal("Sedge report", suite.GetPropertyValue("title"));
      // skipped is dropped because its if-value resolves to Sedge, which is not empty. The Skipped
      // step is dropped because ${nothing} resolves to empty.
      Assert.Null(suite.GetPropertyValue("skipped"));
      Assert.Equal("1.2", suite.GetPropertyValue("version"));
      // A RegistryProperty with no value name gives null, while a key that does not exist gives an
      // empty string.
      Assert.Null(suite.GetPropertyValue("nameless"));
      Assert.Equal(string.Empty, new RegPropertyHandler(suite, @"HKEY_CURRENT_USER\Software\SedgeTests\None", "Version").GetValue());
      Assert.Equal("Sedge report!", suite.GetPropertyValue("answer"));
      // title and the step assembly still read Sedge, so they were resolved before the part
      // replaced product.
      Assert.Equal("Part", suite.GetPropertyValue("product"));
      Assert.Equal(new[] { "Welcome", "Collect" }, suite.Steps.Select(s => s.Name));
      Assert.Equal("Sedge.dll", suite.Steps[1].Assembly);
      Assert.Equal("Go", suite.Steps[1].Options.Caption());
      Assert.Equal("Sedge report", suite.Groups.Single().Caption);
      // Data Nothing names no known source and is left out, so five sources remain, in document
      // order.
      Assert.Equal(new[] { "FileSource", "InfoSource", "TempSource", "TableSource", "ProcessesSource" },
        suite.Groups[0].Pages.Single().Sources.Select(s => s.GetType().Name));
      // Of the two applications named one, the later replaces the earlier but keeps its place
      // first; its own Report supplies group a with page Q.
      Assert.Equal(new[] { "One", "Two", "Three" }, suite.Applications.Select(a => a.Caption));
      Assert.Equal("Q", suite.Applications[0].Groups.Single().Pages.Single().Caption);
      Assert.Equal("Two", suite.SelectedApplication.Caption);
      Assert.True(((EmailTransport)suite.Transport).CanSend(suite));
    }

    [Fact]
    public void FindsTheSuiteFromTheOptionTheSettingOrTheFolder()
    {
      File.WriteAllText(Path.Combine(_folder, "found.sedge"), "<Suite />");
      // A command-line option beats the settings. With no default suite the default folder is
      // searched for a suite file, and a folder without one gives a null SuiteFile.
      var config = new AppConfiguration { DefaultSuite = "setting.sedge", DefaultApplication = "setting", DefaultFolder = _folder };

      var fromOption = SuiteFinderOptions.Compose(new CommandLineParams { Suite = "option.sedge", App = "option" }, config);
      var fromSetting = SuiteFinderOptions.Compose(new CommandLineParams(), config);
      config.DefaultSuite = string.Empty;
      var fromFolder = SuiteFinderOptions.Compose(new CommandLineParams(), config);

      Assert.Equal(new[] { "option.sedge", "option" }, new[] { fromOption.SuiteFile, fromOption.AppName });
      Assert.Equal(new[] { "setting.sedge", "setting" }, new[] { fromSetting.SuiteFile, fromSetting.AppName });
      Assert.Equal(new[] { Path.Combine(_folder, "found.sedge"), _folder }, new[] { fromFolder.SuiteFile, fromFolder.RootFolder });
      Assert.Null(SuiteFinderOptions.Compose(new CommandLineParams(), new AppConfiguration { DefaultFolder = SedgeProgram.NewFolder() }).SuiteFile);
    }

    [Fact]
    public void ParsesTheCommandLine()
    {
      var parameters = new CommandLineParams();

      // A switch may start with / or -, and its name ignores case. The value follows the colon and
      // may hold spaces, and a switch with no value sets true.
      CommandLineParser.ParseArguments(parameters, new[] { "/SUITE:a b.sedge", "-app:One", "/silent", "/verbose:false" });

      Assert.Equal(new object[] { "a b.sedge", "One", true, false },
        new object[] { parameters.Suite, parameters.App, parameters.Silent, parameters.Verbose });
      // An unknown name or a text switch with no value throws ArgumentException; a bad bool value
      // also throws.
      Assert.Throws<ArgumentException>(() => CommandLineParser.ParseArguments(new CommandLineParams(), new[] { "/nosuch:1" }));
      Assert.Throws<ArgumentException>(() => CommandLineParser.ParseArguments(new CommandLineParams(), new[] { "/suite" }));
      Assert.ThrowsAny<Exception>(() => CommandLineParser.ParseArguments(new CommandLineParams(), new[] { "/silent:maybe" }));
    }

    public class FileParams
    {
      [Required]
      public FileInfo Log { get; set; }
    }

    [Fact]
    public void ConvertsAFileAndAsksForARequiredOne()
    {
      var parameters = new FileParams();

      // The value becomes a FileInfo; leaving a [Required] property unset throws.
      CommandLineParser.ParseArguments(parameters, new[] { "/log:app.log" });

      Assert.Equal("app.log", parameters.Log.Name);
      Assert.Throws<ArgumentException>(() => CommandLineParser.ParseArguments(new FileParams(), new string[0]));
    }

    [Theory]
    [InlineData("a${x}b", "a1b")]
    [InlineData("${parent}-${none}", "p-")]
    [InlineData("$5 and ${x", "$5 and ")]
    public void ResolvesPropertiesFromTheObjectAndItsParents(string value, string expected)
    {
      var parent = new ReportableObject();
      parent.Properties["parent"] = "p";
      parent.Properties["x"] = "0";
      var owner = new ReportableObject { Parent = parent };
      owner.Properties["x"] = "1";

      Assert.Equal(expected, PropertyResolver.ResolveValue(owner, value));
    }

    /// <summary>
    /// fileexists and folderexists test the resolved path, and if-false inverts the test. An
    /// unknown test and a missing condition both keep the element.
    /// </summary>
    [Theory]
    [InlineData("if-true=\"fileexists\"", "${file}", true)]
    [InlineData("if-false=\"fileexists\"", "${file}", false)]
    [InlineData("if-true=\"folderexists\"", "${file}", false)]
    [InlineData("if-false=\"empty\"", "${none}", false)]
    [InlineData("if-true=\"unknown\"", "x", true)]
    [InlineData("", "x", true)]
    public void KeepsAnElementOnlyWhenItsConditionHolds(string condition, string value, bool expected)
    {
      var file = Path.Combine(_folder, "here.txt");
      File.WriteAllText(file, "x");
      var owner = new ReportableObject();
      owner.Properties["file"] = file;
      var document = new XmlDocument();
      document.LoadXml($"<Step if-value=\"{value}\" {condition} />");

      Assert.Equal(expected, XmlToSuite.VerifyIfCondition(owner, document.DocumentElement));
    }
  }
}
