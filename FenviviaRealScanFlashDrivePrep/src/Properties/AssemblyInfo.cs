using System.Reflection;
using System.Runtime.InteropServices;
using Fenvivia.RealScan.Utilities;

// Logger reads the product, copyright, file version, build number and build date from here.
[assembly: AssemblyTitle("FENVIVIA RealScan Flash Drive Prep Tool")]
[assembly: AssemblyDescription("Prepares a USB flash drive for RealScan scanners 7878, 7884 and 7874.")]
[assembly: AssemblyCompany("FENVIVIA")]
[assembly: AssemblyProduct("FENVIVIA RealScan Flash Drive Prep Tool")]
[assembly: AssemblyCopyright("Copyright © FENVIVIA 2026")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyBuildNo("15")]
[assembly: AssemblyBuildDate("13 December 2026")]
