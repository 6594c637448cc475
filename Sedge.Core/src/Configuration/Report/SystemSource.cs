/*
 * Builds report tables that describe the host machine by querying WMI through System.Management.
 * PrepareSource must run first, because it stores the suite that every ReportTable is created
 * with. GetReportElements then returns the operating system table (headed by Caption), the
 * processor table and one table per logical drive, in that order. Each queried object is read
 * inside a try block, so a field that fails to read does not fail the report: it only stops the
 * rows after it for that object.
 */
using System;
using System.Collections.Generic;
using System.Management;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.Exceptions;
using TemplateStrings = Sedge.Core.Globalization.Locale.TemplateStrings;

namespace Sedge.Core.Configuration.Report
{
  public class SystemSource : IDataSource, ISource
  {
    /// <summary>
    /// Stays null until PrepareSource is called, and is then passed to each table built here.
    /// </summary>
    private Suite _suite;

    #region IDataSource Members

    public string Caption { get; set; }

    public Options Options { get; set; }

    public void PrepareSource(Suite suite)
    {
      _suite = suite;
    }

    public List<IReportElement> GetReportElements()
    {
      var tableSystem = GetSystemTable();
      var tableProcessor = GetProcessorTable();
      var result = new List<IReportElement> {tableSystem, tableProcessor};
      var drives = GetDrives();
      result.AddRange(drives);

      return result;
    }

    #endregion

    /// <summary>
    /// Converts the value to an unsigned integer and divides by 1024 and then by the divider:
    /// 2097152 gives "2048.00 MB" with divider 1 and "2.00 MB" with divider 1024. If the conversion
    /// throws, the raw value is returned as text.
    /// </summary>
    private static string ToMBSize(object size, double divider)
    {
      string result;
      try
      {
        var bytes = Convert.ToUInt64(size);
        result = string.Format("{0:0.00} MB", (bytes/1024.0/divider));
      }
      catch
      {
        result = Convert.ToString(size);
      }
      
      return result;
    }

    /// <summary>
    /// Get system information into a table data type
    /// </summary>
    /// <returns></returns>
    private ReportTable GetSystemTable()
    {
      var table = new ReportTable(_suite) {Header = Caption};

      //System information        
      var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
      foreach (ManagementObject queryObj in searcher.Get())
      {
        try
        {
          table.AddRow(TemplateStrings.SystemCaption, queryObj["Caption"].ToString());
          // A failure reading the architecture skips only that row, and the rows after it are
          // still added.
          try
          {
            table.AddRow(TemplateStrings.SystemArchitecture, queryObj["OSArchitecture"].ToString());
          }
          catch
          {
            
          }
          table.AddRow(TemplateStrings.SystemVersion, queryObj["Version"].ToString());
          table.AddRow(TemplateStrings.SystemBuild, queryObj["BuildNumber"].ToString());
          table.AddRow(TemplateStrings.SystemOSLanguage, queryObj["OSLanguage"].ToString());
          // Joins major and minor with a dot, so 1 and 0 give "1.0".
          table.AddRow(TemplateStrings.SystemServicePack, queryObj["ServicePackMajorVersion"].ToString() + "." +
                                                          queryObj["ServicePackMinorVersion"].ToString());
          // Divider 1 is used for these three memory values, while drive sizes use 1024.
          table.AddRow(TemplateStrings.SystemTotalVM, ToMBSize(queryObj["TotalVirtualMemorySize"], 1));
          table.AddRow(TemplateStrings.SystemFreeVM, ToMBSize(queryObj["FreeVirtualMemory"], 1));
          table.AddRow(TemplateStrings.SystemFreePhysicalMemory, ToMBSize(queryObj["FreePhysicalMemory"], 1));
        }
        catch
        {
        } // Catch exceptions to keep going with next fields
      }

      return table;
    }

    /// <summary>
    /// Get processor information into a table data type
    /// </summary>
    /// <returns></returns>
    private ReportTable GetProcessorTable()
    {
      // This table has no header, unlike the system table.
      var table = new ReportTable(_suite);

      //System processor
      var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
      foreach (ManagementObject queryObj in searcher.Get())
      {
        try
        {
          table.AddRow(TemplateStrings.SystemProcessor, queryObj["Name"].ToString());
          table.AddRow(TemplateStrings.SystemProcessorCores, queryObj["NumberOfCores"].ToString());
          table.AddRow(TemplateStrings.SystemProcessorLoad, queryObj["LoadPercentage"].ToString());
        }
        catch
        {
        } // Catch exceptions to keep going with next fields
      }

      return table;
    }

    /// <summary>
    /// Create the tables with drive information
    /// </summary>
    /// <returns></returns>
    private List<IReportElement> GetDrives()
    {
      //The result
      var result = new List<IReportElement>();

      //Drives information
      var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");
      // If any field throws, the partly filled table is never added, so that drive is left out
      // completely.
      foreach (ManagementObject queryObj in searcher.Get())
      {
        try
        {
          var driveName = queryObj["Name"].ToString();
          // The drive name is both the header and the first row.
          var table = new ReportTable(_suite) {Header = driveName};

          table.AddRow(TemplateStrings.SystemDriveName, driveName);
          table.AddRow(TemplateStrings.SystemDriveFileSystem, queryObj["FileSystem"].ToString());
          table.AddRow(TemplateStrings.SystemDriveSize, ToMBSize(queryObj["Size"], 1024.0));
          table.AddRow(TemplateStrings.SystemDriveFreeSpace, ToMBSize(queryObj["FreeSpace"], 1024.0));
          result.Add(table);
        }
        catch
        {
        } // Catch exceptions to keep going with next fields
      }

      return result;
    }
  }
}
