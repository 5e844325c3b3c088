using System;
using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("AcpPlan")]
[assembly: AssemblyDescription("Assembly is a Control and Imaging control plan object wrapper for .NET adapted from an FDM4010 control")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Instruments")]
[assembly: AssemblyProduct("AcpPlan")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
[assembly: AssemblyVersion("3.2.1.0")]
