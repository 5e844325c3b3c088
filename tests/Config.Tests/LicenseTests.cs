/*
 * Checks the licence state that License reports in two cases: with no licence entries in the
 * registry, and after the test has written registry entries of its own. InNewBrowser builds an
 * empty executable in a fresh temporary folder and runs it in a new application domain, so it
 * becomes that domain's entry assembly. It then hands back a proxy to a Browser living in that
 * domain. Check runs entirely inside that domain, against License statics that no other test has
 * touched.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using ALRINO.Scheduler;
using Xunit;

/// <summary>
/// Each test runs License in a new application domain (fresh static state) whose entry assembly is
/// an empty BrowserHost.exe in a temporary folder, so the profile Scheduler.exe.xml is looked for there,
/// and with Mono's registry kept in that folder too (MONO_REGISTRY_PATH).
/// </summary>
public class LicenseTests
{
    [Fact]
    public void WithoutKeyTheDemoRunsSixtyDays()
    {
        // The answer is License.Type, DaysLeft and Valid joined by spaces; with no registry
        // entries the demo is expected at its full 60 days.
        Assert.Equal("Demo 60 True", InNewBrowser().Check(false));
    }

    [Fact]
    public void DemoWithNoDaysLeftIsNotValid()
    {
        Assert.Equal("Invalid 0 False", InNewBrowser().Check(true));
    }

    public class Browser : MarshalByRefObject
    {
        public string Check(bool daysUsedUp)
        {
            UseRegistryBesideEntry();
            if (daysUsedUp)
            {
                // Written into the registry folder beside BrowserHost.exe; with this interface
                // key, its ProxyStubClsid32 subkey and the InterfaceHelper value present, License
                // is expected to report Invalid with 0 days.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(
                    @"Interface\{0EC93140-7AE8-4a22-A01D-DDA14B84BD55}"))
                {
                    key.CreateSubKey("ProxyStubClsid32").Close();
                    key.SetValue("InterfaceHelper", "{30D12A00-F236-4B80-9FB9-9DD0500002C7}");
                }
            }
            return License.Type + " " + License.DaysLeft + " " + License.Valid;
        }

        private static void UseRegistryBesideEntry()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH",
                Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "registry"));
        }
    }

    private static Browser InNewBrowser()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("BrowserHost"), AssemblyBuilderAccess.Save, dir);
        TypeBuilder tb = ab.DefineDynamicModule("BrowserHost", "BrowserHost.exe").DefineType("Program");
        MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
        main.GetILGenerator().Emit(OpCodes.Ret);
        tb.CreateType();
        ab.SetEntryPoint(main);
        ab.Save("BrowserHost.exe");

        AppDomain domain = AppDomain.CreateDomain(dir, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
        // Running the empty Main is what makes BrowserHost.exe the new domain's entry assembly, so
        // Assembly.GetEntryAssembly in Check points at the temporary folder.
        domain.ExecuteAssembly(Path.Combine(dir, "BrowserHost.exe"));
        // ApplicationBase is the test's own folder, so this assembly loads in the new domain;
        // Browser derives from MarshalByRefObject, so the caller gets a proxy and Check runs in
        // that domain.
        return (Browser)domain.CreateInstanceAndUnwrap(typeof(Browser).Assembly.FullName, typeof(Browser).FullName);
    }
}
