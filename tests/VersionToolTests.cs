/*
 * xUnit tests that run VersionTool.exe under mono as a child process, the way its users run it,
 * and check what it prints and how it rewrites files. Each test gets a fresh temp directory with
 * an AssemblyInfo.cs holding a wildcard AssemblyVersion and a four-part AssemblyFileVersion.
 * Dispose deletes that directory afterwards. Run passes the arguments, reads standard output and
 * trims it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EPGCleaner.Tests
{
  /// <summary> VersionTool's jobs, run as its users run it: mono VersionTool.exe ARGS </summary>
  public class VersionToolTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for each test, so the GUID gives every test its own directory.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "vt_" + Guid.NewGuid().ToString("N"));
    private readonly string _info;

    public VersionToolTests()
    {
      Directory.CreateDirectory(_dir);
      _info = Path.Combine(_dir, "AssemblyInfo.cs");
      File.WriteAllText(_info, "using System.Reflection;\n[assembly: AssemblyVersion(\"1.2.*\")]\n[assembly: AssemblyFileVersion(\"3.4.5.6\")]\n");
    }

    public void Dispose()
    {
      Directory.Delete(_dir, true);
    }

    private string Run(params string[] args)
    {
      string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VersionTool.exe");
      // Each argument is wrapped in quotes so a temp path containing spaces stays one argument.
      var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
      {
        UseShellExecute = false,
        RedirectStandardOutput = true,
        WorkingDirectory = _dir
      };
      using (var p = Process.Start(psi))
      {
        // Output is read to the end before WaitForExit, so a full pipe buffer cannot stall the
        // child.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // Trimming drops the trailing newline so tests can compare whole strings.
        return output.Trim();
      }
    }

    [Fact]
    public void NoArgumentOrHelpPrintsUsage()
    {
      Assert.Contains("VersionTool Usage:", Run());
      Assert.Contains("/v:1.0.0.0 to set version", Run("/h"));
    }

    [Fact]
    public void ReadsAssemblyVersionOfAssemblyInfo()
    {
      Assert.Equal("1.2.0.0", Run(_info));
    }

    [Fact]
    public void ReadsFileVersionOfAssemblyInfoOrFallsBackToAssemblyVersion()
    {
      Assert.Equal("3.4.5.6", Run("/f", _info));
      File.WriteAllText(_info, "[assembly: AssemblyVersion(\"7.8\")]\n");
      Assert.Equal("7.8.0.0", Run("/f", _info));
    }

    [Fact]
    public void ReadsVersionsOfBinary()
    {
      // The core library is a real binary whose assembly and file versions can differ.
      string binary = typeof(object).Assembly.Location;
      FileVersionInfo info = FileVersionInfo.GetVersionInfo(binary);
      Assert.Equal(typeof(object).Assembly.GetName().Version.ToString(), Run(binary));
      Assert.Equal(new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart).ToString(), Run("/f", binary));
    }

    [Fact]
    public void SetsAssemblyVersionAndFileVersion()
    {
      Assert.Equal("AssemblyVersion set to: 9.8.7.6", Run("/v:9.8.7.6", _info));
      Assert.Equal("AssemblyFileVersion set to: 1.1.1.1", Run("/f", "/v:1.1.1.1", _info));
      // Only the quoted values may change; the using line and "\n" endings must survive.
      Assert.Equal("using System.Reflection;\n[assembly: AssemblyVersion(\"9.8.7.6\")]\n[assembly: AssemblyFileVersion(\"1.1.1.1\")]\n",
        File.ReadAllText(_info));
    }

    [Fact]
    public void ReportsErrors()
    {
      string dll = Path.Combine(_dir, "Some.dll");
      File.WriteAllText(dll, "not an assembly");
      Assert.Contains("Param length too short", Run("x", _info));
      Assert.Contains("Target file must be specified", Run("/f"));
      Assert.Contains("Target file not found", Run(Path.Combine(_dir, "Missing.cs")));
      Assert.Contains("Target file must be AssemblyInfo.cs", Run("/v:1.2.3.4", dll));
      // Three parts or a non-numeric part are both rejected.
      Assert.Contains("Set version param format", Run("/v:1.2.3", _info));
      Assert.Contains("Set version param format", Run("/v:1.2.3.x", _info));
      Assert.Contains("Failed to get version info", Run(dll));
    }
  }
}
