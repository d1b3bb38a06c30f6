using System;
using System.CodeDom.Compiler;
using System.IO;
using ChrPlug;
using Microsoft.CSharp;
using Xunit;

namespace ChrPlugTests
{
    public class ChrPlugInTests
    {
        // Compiles a plug-in assembly from the source into a new temp folder and returns its path.
        // Each gets its own name: LoadFrom hands back an assembly of the same name already loaded.
        private static string CompilePlugIn(string source)
        {
            string name = "TestPlugIn" + Guid.NewGuid().ToString("N");
            string dir = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(dir);
            CompilerParameters p = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll",
                typeof(ChrPlugIn).Assembly.Location, typeof(SolbeVo.Method.MethodContainer).Assembly.Location }, Path.Combine(dir, name + ".dll"));
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, source);
            Assert.False(r.Errors.HasErrors, r.Errors.Count > 0 ? r.Errors[0].ToString() : "");
            return r.PathToAssembly;
        }

        private const string RuntimePart = "public class Run : ChrPlug.RuntimePlugIn { public override bool IsDeviceControler { get { return true; } } }";

        [Fact]
        public void PlugInWithInformationAndRuntimePartLoadsBoth()
        {
            ChrPlugIn plugIn = new ChrPlugIn(CompilePlugIn(RuntimePart +
                " public class Info : ChrPlug.PlugInInformation { public override string PlugInName { get { return \"Test plug-in\"; } } }"));

            Assert.Equal("Test plug-in", plugIn.PlugInInformation.PlugInName);
            Assert.Equal("Run", plugIn.RuntimePlugInPart.GetType().Name);
            Assert.True(plugIn.RuntimePlugInPart.IsDeviceControler);
            Assert.Null(plugIn.ConfiguratorPlugInPart);
            Assert.Null(plugIn.MethodPlugInPart);
        }

        [Fact]
        public void PlugInWithoutInformationIsRefused()
        {
            string path = CompilePlugIn(RuntimePart);
            Exception e = Assert.Throws<Exception>(() => new ChrPlugIn(path));
            Assert.Contains("Invalid PlugIn", e.Message);
        }
    }
}
