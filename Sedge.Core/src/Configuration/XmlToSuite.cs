/*
 * Translates the XML configuration into the Suite object graph. Each public Process method reads
 * one kind of child element of a given node and adds the result to the suite or another
 * ReportableObject: properties, applications, schedule steps, the transport, setup options, and a
 * report tree of groups, pages and sources. Nearly every element first passes VerifyIfCondition.
 * Most attribute values go through PropertyResolver against the owning object, so properties read
 * earlier can shape later values. Report sources are built through a table that maps each tag name
 * to a factory method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Sedge.Core.Configuration;
using Sedge.Core.Configuration.Property;
using Sedge.Core.Configuration.Report;
using Sedge.Core.Configuration.Transport;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Configuration {

	public static class XmlToSuite {

		#region Tags and attributes

		/// <summary>
		/// Element and attribute names are matched case-sensitively against the XML.
		/// </summary>
		private const string SuiteTag = "Suite";
		private const string SuitePartTag = "SuitePart";
		private const string ApplicationTag = "Application";
		private const string PropertiesTag = "Properties";
		private const string PropertyTag = "Property";
		private const string RegPropertyTag = "RegistryProperty";
		private const string CustomPropertyTag = "CustomProperty";
		private const string OptionTag = "Option";
		private const string SetupTag = "Setup";
		private const string ScheduleTag = "Schedule";
		private const string StepTag = "Step";
		private const string TransportTag = "Transport";
		private const string ReportTag = "Report";
		private const string GroupTag = "Group";
		private const string PageTag = "Page"; //< Report part
		private const string FileSourceTag = "File"; //< Report part
		private const string InfoSourceTag = "Info"; //< Report part
		private const string TempSourceTag = "Temp"; //< Report part
		private const string DataSourceTag = "Data"; //< Report part
		private const string TableSourceTag = "Table"; //< Report part
		private const string NameAttr = "name";
		private const string CaptionAttr = "caption";
		private const string PartialAttr = "partial";
		private const string ValueAttr = "value";
		private const string KeyAttr = "key";
		private const string AssemblyAttr = "assembly";
		private const string PathAttr = "path";
		private const string PathRecursive = "recursive";

		//Special attributes 
		private const string IfValue = "if-value";
		private const string IfTrue = "if-true";
		private const string IfFalse = "if-false";

		//Conditional operators
		private const string IfFileExists = "fileexists";
		private const string IfFolderExists = "folderexists";
		private const string IfEmpty = "empty";

		#endregion
		#region Public methods

		#region Finders

		/// <summary>
		/// Returns the first Suite or SuitePart element anywhere in the document, or null when
		/// there is none; later ones are ignored.
		/// </summary>
		public static XmlNode GetSuiteNode(XmlDocument xmlDocument, bool part) {
			XmlNode result = null;
			XmlNodeList nodes = xmlDocument.GetElementsByTagName(part ? SuitePartTag : SuiteTag);
			if (nodes.Count != 0) {
				result = nodes[0];
			}
			return result;
		}

		/// <summary>
		/// Returns an empty string for a null node or a missing name attribute, so callers can
		/// compare names without null checks.
		/// </summary>
		public static string GetSuiteNodeName(XmlNode xmlNode) {
			string result = String.Empty;
			if (xmlNode != null && xmlNode.Attributes[NameAttr] != null) {
				result = xmlNode.Attributes[NameAttr].Value;
			}
			return result;
		}

		#endregion
		#region Processor

		/// <summary>
		/// Builds a T with the given parent and copies the name and caption attributes as written,
		/// unresolved. The predefined properties are added before the Properties node is read, so a
		/// property of the same name there replaces a predefined one.
		/// </summary>
		public static T CreateReportableObjectFromXml<T>(XmlNode xmlNode, ReportableObject parent, IDictionary<string, string> predefProp) where T : ReportableObject, new() {
			T result = new T {Parent = parent};

			// Process Name property
			if (xmlNode.Attributes[NameAttr] != null) {
				result.Name = xmlNode.Attributes[NameAttr].Value;
			}

			// Process Caption property
			if (xmlNode.Attributes[CaptionAttr] != null) {
				result.Caption = xmlNode.Attributes[CaptionAttr].Value;
			}

			// Process predefined properties
			if (predefProp != null) {
				foreach (KeyValuePair<string, string> pair in predefProp) {
					result.Properties.Add(pair.Key, pair.Value);
				}
			}

			// Process Properties node
			ProcessPropertiesNode(result, xmlNode);
			return result;
		}

		/// <summary>
		/// Collects the Option children whose name and value are both present and whose condition
		/// holds; values are resolved against owner, and a repeated name keeps the last value.
		/// </summary>
		public static Options GetOptionsForNode(ReportableObject owner, XmlNode xmlNode) {
			IDictionary<string, string> opts = new Dictionary<string, string>();
			XmlNodeList options = xmlNode.SelectNodes(OptionTag);
			if (options != null) {
				foreach (XmlNode option in options) {
					if (option.Attributes[NameAttr] != null && option.Attributes[ValueAttr] != null) {
						if (VerifyIfCondition(owner, option)) {
							opts[option.Attributes[NameAttr].Value] = PropertyResolver.ResolveValue(
								owner, option.Attributes[ValueAttr].Value);
						}
					}
				}
			}
			return new Options(opts);
		}

		/// <summary>
		/// Without if-value, or with if-value but neither if-true nor if-false, the node is used.
		/// Otherwise if-value is resolved, and the operator is taken from if-true when present,
		/// else from if-false. An empty operator passes. fileexists, folderexists and empty test
		/// the resolved value, and any other operator leaves the result true. Under if-false the
		/// result is inverted: if-false="empty" with a value resolving to "" gives false, so the
		/// node is skipped.
		/// </summary>
		public static bool VerifyIfCondition(ReportableObject owner, XmlNode xmlNode) {
			if (xmlNode.Attributes[IfValue] == null ||
				(xmlNode.Attributes[IfValue] != null && xmlNode.Attributes[IfTrue] == null && xmlNode.Attributes[IfFalse] == null)) {
				return true;
			}

			string value = PropertyResolver.ResolveValue(owner, xmlNode.Attributes[IfValue].Value);
			string condition = xmlNode.Attributes[IfTrue] != null ?
				xmlNode.Attributes[IfTrue].Value.ToLower() : xmlNode.Attributes[IfFalse].Value.ToLower();

			if (String.IsNullOrEmpty(condition)) {
				return true;
			}

			bool result = true;

			if (condition == IfFileExists) {
				result = Services.FileSystem.File.Exists(value);
			} else if (condition == IfFolderExists) {
				result = Services.FileSystem.Directory.Exists(value);
			} else if (condition == IfEmpty) {
				result = String.IsNullOrEmpty(value);
			}

			// if '-true' missing then set result to 'not'
			if (xmlNode.Attributes[IfTrue] == null) {
				return !result;
			}
			return result;
		}

		#endregion
		#region Parts processors

		/// <summary>
		/// Only the first Setup child supplies suite options; the return value is true only when
		/// the node's partial attribute is exactly "yes", case-sensitive.
		/// </summary>
		public static bool ProcessSetupNode(Suite suite, XmlNode xmlNode) {
			XmlNodeList setupNodes = xmlNode.SelectNodes(SetupTag);
			if (setupNodes != null && setupNodes.Count != 0) {
				suite.Options = GetOptionsForNode(suite, setupNodes[0]);
			}
			bool isPartial = false;
			if (xmlNode.Attributes[PartialAttr] != null) {
				isPartial = xmlNode.Attributes[PartialAttr].Value == "yes";
			}
			return isPartial;
		}

		/// <summary>
		/// Only the first Transport child is read, and only when it has a non-empty name. The type
		/// name is the name plus "Transport", so name Ftp gives FtpTransport, loaded from the given
		/// assembly or, when none is given, from the assembly holding this code. If activation
		/// yields null, the suite keeps its previous transport.
		/// </summary>
		public static void ProcessTransportNode(Suite suite, XmlNode xmlNode) {
			XmlNodeList transportNodes = xmlNode.SelectNodes(TransportTag);
			if (transportNodes == null || transportNodes.Count == 0) {
				return;
			}

			string assembly = String.Empty;
			string name = String.Empty;

			XmlNode transportNode = transportNodes[0];

			if (transportNode.Attributes[AssemblyAttr] != null) {
				assembly = transportNode.Attributes[AssemblyAttr].Value;
			}
			if (transportNode.Attributes[NameAttr] != null) {
				name = transportNode.Attributes[NameAttr].Value;
			}
			if (String.IsNullOrEmpty(name)) {
				return;
			}
			if (String.IsNullOrEmpty(assembly)) {
				assembly = System.Reflection.Assembly.GetExecutingAssembly().Location;
			}
			ITransport transport = TypeActivator.Activate<ITransport>(assembly, name + TransportTag);
			if (transport == null) {
				return;
			}

			transport.Options = GetOptionsForNode(suite, transportNode);
			suite.Transport = transport;
		}

		public static void ProcessPropertiesNode(ReportableObject owner, XmlNode xmlNode) {
			XmlNodeList propNodes = xmlNode.SelectNodes(String.Format("{0}/*", PropertiesTag));
			if (propNodes == null) {
				return;
			}
			foreach (XmlNode node in propNodes) {
				if (!VerifyIfCondition(owner, node)) {
					continue;
				}
				string propTag = node.Name;
				string propName;

				if (node.Attributes[NameAttr] != null) {
					propName = node.Attributes[NameAttr].Value;
				} else {
					ErrorHandler.Warning(Strings.WMissedAttribute, NameAttr);
					continue;
				}

				IPropertyHandler handler = null;

				// Property needs a value, RegistryProperty a key and a value, and CustomProperty
				// an assembly, a value naming a type to which "Property" is appended, and
				// optionally its own Option children; a node lacking its required attributes gets
				// no handler and is silently skipped.
				if (propTag.Equals(PropertyTag)) {
					if (node.Attributes[ValueAttr] != null) {
						handler = new PropertyHandler(owner, node.Attributes[ValueAttr].Value);
					}
				} else if (propTag.Equals(RegPropertyTag)) {
					if (node.Attributes[KeyAttr] != null && node.Attributes[ValueAttr] != null) {
						handler = new RegPropertyHandler(owner,
						                                 node.Attributes[KeyAttr].Value,
						                                 node.Attributes[ValueAttr].Value);
					}
				} else if (propTag.Equals(CustomPropertyTag)) {
					if (node.Attributes[AssemblyAttr] != null && node.Attributes[ValueAttr] != null) {
						Options opts = GetOptionsForNode(owner, node);
						handler = new CustomPropertyHandler(owner,
						                                    node.Attributes[AssemblyAttr].Value,
						                                    node.Attributes[ValueAttr].Value + PropertyTag,
						                                    opts);
					}
				} else {
					ErrorHandler.Warning(Strings.WInvalidPropertyTag, propTag);
				}
				// Each value is stored as soon as it is produced, so handlers created for later
				// nodes receive an owner that already holds it; an empty value is not stored and
				// leaves any earlier value of that name in place.
				if (handler != null) {
					string value = handler.GetValue();
					if (!String.IsNullOrEmpty(value)) {
						owner.Properties[propName] = value;
					}
				}
			}
		}

		/// <summary>
		/// Each Application element that passes its condition becomes a ReportableObject parented
		/// to the suite, with its own properties and report groups. Once an application named
		/// appName is added, the loop stops, so later Application elements in the same node are not
		/// read.
		/// </summary>
		public static void ProcessApplicationsNode(Suite suite, XmlNode parentNode, string appName) {
			XmlNodeList appNodes = parentNode.SelectNodes(ApplicationTag);
			if (appNodes == null) {
				return;
			}

			foreach (XmlNode node in appNodes) {
				if (!VerifyIfCondition(suite, node)) {
					continue;
				}
				ReportableObject app = CreateReportableObjectFromXml<ReportableObject>(node, suite, null);
				if (app != null) {
					// Report groups are read before the application is added or replaces another,
					// with the application as their owner.
					ProcessReportNode(app, node);
					// check name duplication
					bool duplicated = false;
					// A name already present makes the new application replace the earlier one at
					// the same index with a warning, so a SuitePart read later replaces the main
					// file's application of that name; the comparison is ordinal and
					// case-sensitive.
					for (int i = 0; i < suite.Applications.Count; i++) {
						if (suite.Applications[i].Name.Equals(app.Name)) {
							suite.Applications[i] = app;
							ErrorHandler.Warning(Strings.WDuplicatedAppName, app.Name);
							duplicated = true;
							break;
						}
					}
					if (duplicated) {
						continue;
					}
					suite.Applications.Add(app);
					if (app.Name.Equals(appName)) {
						suite.SelectedApplication = app;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Reads Report/Group elements and resolves group name and caption against owner. A group
		/// whose resolved name is empty is dropped with a warning. Each kept group is filled with
		/// its pages before it is added to owner.Groups.
		/// </summary>
		public static void ProcessReportNode(ReportableObject owner, XmlNode xmlNode) {
			XmlNodeList reportGroups = xmlNode.SelectNodes(String.Format("{0}/{1}", ReportTag, GroupTag));
			if (reportGroups != null) {
				foreach (XmlNode node in reportGroups) {
					if (!VerifyIfCondition(owner, node)) {
						continue;
					}
					string groupName = String.Empty;
					string groupCaption = String.Empty;
					if (node.Attributes[NameAttr] != null) {
						groupName = PropertyResolver.ResolveValue(owner, node.Attributes[NameAttr].Value);
					}
					if (node.Attributes[CaptionAttr] != null) {
						groupCaption = PropertyResolver.ResolveValue(owner, node.Attributes[CaptionAttr].Value);
					}
					if (!String.IsNullOrEmpty(groupName)) {
						var group = new Configuration.Report.Group {Name = groupName, Caption = groupCaption};

						ProcessGroupNode(owner, node, group);
						owner.Groups.Add(group);
					} else {
						ErrorHandler.Warning(Strings.WMissedAttribute, NameAttr);
					}
				}
			}
		}

		/// <summary>
		/// Every child of a Group must be a Page, and other children only produce a warning; unlike
		/// groups, pages are kept even with an empty name.
		/// </summary>
		private static void ProcessGroupNode(ReportableObject owner, XmlNode xmlNode, Configuration.Report.Group group) {
			foreach (XmlNode node in xmlNode.ChildNodes) {
				if (!node.Name.Equals(PageTag)) {
					ErrorHandler.Warning(Strings.WInvalidGroupTag, node.Name);
					continue;
				}
				if (!VerifyIfCondition(owner, node)) {
					continue;
				}
				string pageName = String.Empty;
				string pageCaption = String.Empty;
				if (node.Attributes[NameAttr] != null) {
					pageName = PropertyResolver.ResolveValue(owner, node.Attributes[NameAttr].Value);
				}
				if (node.Attributes[CaptionAttr] != null) {
					pageCaption = PropertyResolver.ResolveValue(owner, node.Attributes[CaptionAttr].Value);
				}
				var page = new Configuration.Report.Page {Name = pageName, Caption = pageCaption};

				ProcessPageNode(owner, node, page);
				group.Pages.Add(page);
			}
		}

		/// <summary>
		/// Maps each source tag to its factory; ProcessPageNode warns on any tag not listed here,
		/// and a factory returning null adds nothing to the page.
		/// </summary>
		private delegate ISource SourceProcessFunc(ReportableObject owner, XmlNode node);

		private static readonly Dictionary<string, SourceProcessFunc> _sourceHandlers
			= new Dictionary<string, SourceProcessFunc> {
				{FileSourceTag, ProcessFileSourceNode},
				{InfoSourceTag, ProcessInfoSourceNode},
				{TempSourceTag, ProcessTempSourceNode},
				{DataSourceTag, ProcessDataSourceNode},
				{TableSourceTag, ProcessTableSourceNode}
			};

		private static ISource ProcessFileSourceNode(ReportableObject owner, XmlNode node) {
			string path = String.Empty;
			bool recursive = false;

			if (node.Attributes[PathAttr] != null) {
				path = PropertyResolver.ResolveValue(owner, node.Attributes[PathAttr].Value);
			}
			// Recursive is true only for the value "yes" in any letter case; a path that resolves
			// to empty gives a warning and no source.
			if (node.Attributes[PathRecursive] != null && node.Attributes[PathRecursive].Value.ToLower() == "yes") {
				recursive = true;
			}
			if (String.IsNullOrEmpty(path)) {
				ErrorHandler.Warning(Strings.WMissedAttribute, PathAttr);
				return null;
			}

			ISource source = new FileSource(path, recursive);

			SetCaption(owner, source, node);

			return source;
		}

		/// <summary>
		/// Same attribute rules as the File source, producing an InfoSource instead.
		/// </summary>
		private static ISource ProcessInfoSourceNode(ReportableObject owner, XmlNode node) {
			string path = String.Empty;
			bool recursive = false;
			if (node.Attributes[PathAttr] != null) {
				path = PropertyResolver.ResolveValue(owner, node.Attributes[PathAttr].Value);
			}
			if (node.Attributes[PathRecursive] != null && node.Attributes[PathRecursive].Value.ToLower() == "yes") {
				recursive = true;
			}
			if (String.IsNullOrEmpty(path)) {
				ErrorHandler.Warning(Strings.WMissedAttribute, PathAttr);
				return null;
			}

			ISource source = new InfoSource(path, recursive);

			SetCaption(owner, source, node);

			return source;
		}

		/// <summary>
		/// Table sources take only their options and caption; no other attributes are checked.
		/// </summary>
		private static ISource ProcessTableSourceNode(ReportableObject owner, XmlNode node) {
			Options opts = GetOptionsForNode(owner, node);
			TableSource source = new TableSource {
				Options = opts
			};

			SetCaption(owner, source, node);

			return source;
		}

		/// <summary>
		/// The type is found by name plus "Source", so name Processes gives ProcessesSource. The
		/// name itself is not resolved, while the assembly is. A null result from the activator is
		/// passed on, so the page gets no source.
		/// </summary>
		private static ISource ProcessDataSourceNode(ReportableObject owner, XmlNode node) {
			if (node.Attributes[NameAttr] == null) {
				ErrorHandler.Warning(Strings.WMissedAttribute, NameAttr);
				return null;
			}

			string sourceName = node.Attributes[NameAttr].Value;
			string assembly = String.Empty;

			if (node.Attributes[AssemblyAttr] != null) {
				assembly = PropertyResolver.ResolveValue(owner, node.Attributes[AssemblyAttr].Value);
			}

			Options opts = GetOptionsForNode(owner, node);

			IDataSource dataSource = TypeActivator.Activate<IDataSource>(assembly, sourceName + "Source");
			if (dataSource != null) {
				dataSource.Options = opts;
				SetCaption(owner, dataSource, node);
			}
			return dataSource;
		}

		/// <summary>
		/// The caption is set only when the attribute exists, and it is resolved against owner.
		/// </summary>
		private static void SetCaption(ReportableObject owner, ISource source, XmlNode node) {
			if (node.Attributes[CaptionAttr] != null) {
				source.Caption = PropertyResolver.ResolveValue(owner, node.Attributes[CaptionAttr].Value);
			}
		}

		/// <summary>
		/// The temp source name is lowercased and not resolved, so name "Logs" and "logs" give the
		/// same TempSource name.
		/// </summary>
		private static ISource ProcessTempSourceNode(ReportableObject owner, XmlNode node) {
			if (node.Attributes[NameAttr] == null) {
				ErrorHandler.Warning(Strings.WMissedAttribute, NameAttr);
				return null;
			}
			var result = new TempSource(node.Attributes[NameAttr].Value.ToLower());
			SetCaption(owner, result, node);
			return result;
		}

		/// <summary>
		/// A child is checked against the source table before its condition, so an unknown tag
		/// warns even when its condition would have excluded it.
		/// </summary>
		private static void ProcessPageNode(ReportableObject owner, XmlNode xmlNode, Configuration.Report.Page page) {
			foreach (XmlNode node in xmlNode.ChildNodes) {
				if (!_sourceHandlers.ContainsKey(node.Name)) {
					ErrorHandler.Warning(Strings.WInvalidSourceTag, node.Name);
					continue;
				}
				if (!VerifyIfCondition(owner, node)) {
					continue;
				}
				SourceProcessFunc func = _sourceHandlers[node.Name];
				if (func != null) {
					ISource source = func(owner, node);
					if (source != null) {
						page.Sources.Add(source);
					}
				}
			}
		}

		/// <summary>
		/// Each Schedule/Step that passes its condition and has a name becomes a Step with its
		/// resolved assembly and options; the step name itself is taken unresolved.
		/// </summary>
		public static void ProcessScheduleNode(Suite suite, XmlNode suiteNode) {
			XmlNodeList schedule = suiteNode.SelectNodes(String.Format("{0}/{1}", ScheduleTag, StepTag));
			if (schedule != null && schedule.Count != 0) {
				foreach (XmlNode stepNode in schedule) {
					if (!VerifyIfCondition(suite, stepNode)) {
						continue;
					}
					if (stepNode.Attributes[NameAttr] != null) {
						string stepName = stepNode.Attributes[NameAttr].Value;
						string assembly = String.Empty;
						if (stepNode.Attributes[AssemblyAttr] != null) {
							assembly = PropertyResolver.ResolveValue(suite, stepNode.Attributes[AssemblyAttr].Value);
						}

						Options opts = GetOptionsForNode(suite, stepNode);

						suite.Steps.Add(new Step(stepName, assembly, opts));
					} else {
						ErrorHandler.Warning(Strings.WMissedAttribute, NameAttr);
					}
				}
			}
			// The warning checks the total step count after reading, so it also fires when every
			// Step was filtered out or lacked a name.
			if (suite.Steps.Count == 0) {
				ErrorHandler.Warning(Strings.WEmptySchedule);
			}
		}
		#endregion
		#endregion
	}
}
