/*
 * Builds a Suite from a configuration file by loading it as XML and handing its Suite element to
 * XmlToSuite. XmlToSuite reads the schedule, report, applications, transport and setup sections in
 * that order. When setup marks the suite as partial, configuration files under the search folder
 * are scanned, and each SuitePart with the same suite name adds its properties and applications.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Sedge.Core.Configuration;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.App {
	public class SuiteFinder {
		/// <summary>
		/// Names of the two predefined properties that ThisProperties fills with the configuration
		/// file's full path and its containing folder.
		/// </summary>
		private static readonly string _thisFile = Branding.PropertyPrefix + "this.file";
		private static readonly string _thisFolder = Branding.PropertyPrefix + "this.folder";

		public static Suite GetSuite(SuiteFinderOptions options) {
			if (String.IsNullOrEmpty(options.SuiteFile)) {
				return null;
			}
			XmlDocument xmlConfig = OpenXml(options.SuiteFile);

			XmlNode nodeSuite = XmlToSuite.GetSuiteNode(xmlConfig, false);
			if (nodeSuite == null) {
				RaiseIncorrectConfigFile(options.SuiteFile);
			}
			Suite suite = XmlToSuite.CreateReportableObjectFromXml<Suite>(
				nodeSuite, null, ThisProperties(options.SuiteFile));

			// RootFolder is set before setup and partial processing because ProcessPartialFiles
			// falls back to it when the suite has no search path.
			suite.RootFolder = options.RootFolder;

			XmlToSuite.ProcessScheduleNode(suite, nodeSuite);
			XmlToSuite.ProcessReportNode(suite, nodeSuite);
			XmlToSuite.ProcessApplicationsNode(suite, nodeSuite, options.AppName);
			XmlToSuite.ProcessTransportNode(suite, nodeSuite);

			bool isPartial = XmlToSuite.ProcessSetupNode(suite, nodeSuite);
			if (isPartial) {
				ProcessPartialFiles(suite, options.AppName);
			}
			return suite;
		}

		private static void ProcessPartialFiles(Suite suite, string appName) {
			// The suite's SearchPath wins when it is non-empty, otherwise RootFolder is used,
			// otherwise an empty string, which SearchForSuite turns into an empty result.
			string searchPath = suite.RootFolder ?? String.Empty;

			string suitePath = suite.SearchPath;
			if (!String.IsNullOrEmpty(suitePath)) {
				searchPath = suitePath;
			}

			string[] partialFiles = SearchForSuite(searchPath, true);
			foreach (string file in partialFiles) {
				XmlDocument xmlConfig = OpenXml(file);
				XmlNode nodePart = XmlToSuite.GetSuiteNode(xmlConfig, true);
				// A part joins the suite only when its name attribute equals the suite name; a
				// file without a SuitePart gives a null node and therefore an empty name.
				if (XmlToSuite.GetSuiteNodeName(nodePart) == suite.Name) {
					XmlToSuite.ProcessPropertiesNode(suite, nodePart);
					XmlToSuite.ProcessApplicationsNode(suite, nodePart, appName);
				}
			}
		}

		private static XmlDocument OpenXml(string path) {
			XmlDocument xmlDoc = null;
			try {
				xmlDoc = new XmlDocument();
				// With no resolver, external resources referenced from the document are not
				// fetched while it loads.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(path);
			} catch (Exception) {
				ErrorHandler.Error(Strings.EIncorrectFormat, path);
			}
			return xmlDoc;
		}

		private static void RaiseIncorrectConfigFile(string file) {
			ErrorHandler.Error(Strings.EIncorrectFormat, file);
		}

		private static IDictionary<string, string> ThisProperties(string path) {
			var predefProp = new Dictionary<string, string> {
				{_thisFile, Services.FileSystem.Path.GetFullPath(path)},
				{_thisFolder, Services.FileSystem.Path.GetDirectoryName(Services.FileSystem.Path.GetFullPath(path))}
			};
			return predefProp;
		}

		public static string[] SearchForSuite(string path, bool allFolders) {
			var result = new string[] {};
			if (!String.IsNullOrEmpty(path)) {
				try {
					// The pattern is "*." plus the configured extension, and allFolders chooses
					// between the folder alone and all its subfolders; any failure only logs a
					// warning and leaves the empty result.
					string[] files = Services.FileSystem.Directory.GetFiles(path, "*." + Branding.ConfigExt, allFolders ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
					if (files.Length != 0) {
						result = files;
					}
				} catch {
					ErrorHandler.Warning(Strings.WFolderNotFound, path);
				}
			}
			return result;
		}
	}
}
