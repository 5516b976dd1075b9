using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Console.Tests
{
    /// <summary>
    /// The console's views (Zennenex.POS.Console.View's Views/*.xaml, read as XML) against Zennenex.POS.Console.ViewModel's view-models, read through a
    /// MetadataLoadContext over the reference assemblies (Mono has no PresentationFramework to load them to run).
    /// </summary>
    public class ViewBindingTests
    {
        [Fact]
        public void EveryBindingPathNamesAMemberOfItsViewModel()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "Zennenex.POS.Console.View"))) dir = Path.GetDirectoryName(dir);
            var views = Path.Combine(dir, "Zennenex.POS.Console.View", "Views");
            // The .NET Framework 4.8 reference assemblies the build uses (Directory.Build.props) hold WPF's types.
            var packages = Environment.GetEnvironmentVariable("NUGET_PACKAGES") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".nuget", "packages");
            var reference = Path.Combine(Directory.GetDirectories(Path.Combine(packages, "microsoft.netframework.referenceassemblies.net48")).Max(), "build", ".NETFramework", "v4.8");
            var paths = Directory.GetFiles(reference, "*.dll").Concat(Directory.GetFiles(Path.Combine(reference, "Facades"), "*.dll")).ToList();
            paths.AddRange(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => !paths.Any(p => Path.GetFileName(p) == Path.GetFileName(f))));
            var context = loaded = new MetadataLoadContext(new PathAssemblyResolver(paths));
            var viewModels = context.LoadFromAssemblyPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zennenex.POS.Console.ViewModel.dll"));

            var wrong = new List<string>();
            var templates = XDocument.Load(Path.Combine(views, "Templates.xaml")).Root;
            Check(templates, null, viewModels, wrong);
            var window = XDocument.Load(Path.Combine(views, "ConsoleWindow.xaml")).Root;
            Check(window, viewModels.GetType("Zennenex.POS.Console.ViewModel.ConsoleWindowVm"), viewModels, wrong);

            // Every dialog view-model (what Zennenex.POS.Console.ViewModel passes to ShowDialog) has its view.
            var shown = templates.Elements().Where(e => e.Name.LocalName == "DataTemplate")
                .Select(e => Resolve(e, Regex.Match((string)e.Attribute("DataType"), @"\{x:Type (\S+)\}").Groups[1].Value, viewModels)).ToList();
            foreach (var dialog in viewModels.GetTypes().Where(t => t.IsClass && t.GetInterfaces().Any(i => i.Name == "IDialogCloseRequested")))
                if (!shown.Contains(dialog)) wrong.Add("no view for " + dialog.FullName);
            Assert.True(wrong.Count == 0, string.Join("\n", wrong));
        }

        /// <summary>
        /// A DataTemplate's bindings are read against its DataType (every template, nested ones too, names it);
        /// a binding to another element (ElementName, RelativeSource) is not the view-model's and is left out, and
        /// one with Source={x:Static T.Member} is read against that member's type.
        /// </summary>
        private static void Check(XElement element, Type type, Assembly viewModels, List<string> wrong)
        {
            if (element.Name.LocalName == "DataTemplate")
            {
                var dataType = (string)element.Attribute("DataType");
                type = dataType == null ? null : Resolve(element, Regex.Match(dataType, @"\{x:Type (\S+)\}").Groups[1].Value, viewModels);
                if (type == null) wrong.Add("DataTemplate with DataType " + dataType);
            }
            foreach (var attribute in element.Attributes().Where(a => a.Value.StartsWith("{Binding")))
            {
                var parts = Regex.Matches(attribute.Value.Substring(8, attribute.Value.Length - 9), @"(?:[^,{]|\{[^}]*\})+")
                    .Cast<Match>().Select(m => m.Value.Trim()).ToList();
                if (parts.Any(p => p.StartsWith("RelativeSource") || p.StartsWith("ElementName"))) continue;
                var path = parts.FirstOrDefault(p => p.StartsWith("Path="))?.Substring(5) ?? parts.FirstOrDefault(p => !p.Contains("="));
                var source = parts.FirstOrDefault(p => p.StartsWith("Source="));
                var context = type;
                if (source != null)
                {
                    var member = Regex.Match(source, @"\{x:Static (\S+)\.(\w+)\}");
                    context = Resolve(element, member.Groups[1].Value, viewModels)?.GetProperty(member.Groups[2].Value)?.PropertyType;
                }
                if (path == null) continue;
                // Text of a TextBox, IsChecked and SelectedItem bind both ways: the property must take a value too.
                var twoWay = attribute.Name.LocalName == "IsChecked" || attribute.Name.LocalName == "SelectedItem"
                    || element.Name.LocalName == "TextBox" && attribute.Name.LocalName == "Text";
                var property = context == null ? null : Walk(context, path);
                if (property == null || twoWay && !parts.Contains("Mode=OneWay") && property.GetSetMethod() == null)
                    wrong.Add(string.Format("{0} {1}=\"{2}\"", context?.Name ?? "?", attribute.Name.LocalName, attribute.Value));
            }
            foreach (var child in element.Elements()) Check(child, type, viewModels, wrong);
        }

        /// <summary>A type of Zennenex.POS.Console.ViewModel, or of the other assembly its prefix names (a row of Zennenex.POS.Model, say).</summary>
        private static Type Resolve(XElement element, string name, Assembly viewModels)
        {
            var prefixed = name.Split(':');
            var clr = element.GetNamespaceOfPrefix(prefixed[0])?.NamespaceName ?? "";
            var type = Regex.Match(clr, "clr-namespace:([^;]+)").Groups[1].Value + "." + prefixed[1];
            var assembly = Regex.Match(clr, "assembly=(.+)").Groups[1].Value;
            return viewModels.GetType(type) ?? (assembly == "" ? null : loaded.LoadFromAssemblyName(assembly).GetType(type));
        }

        private static MetadataLoadContext loaded;

        /// <summary>Follows a path ("A.B", "List/Member" for the list's current item) from the type to its last property.</summary>
        private static PropertyInfo Walk(Type type, string path)
        {
            PropertyInfo property = null;
            foreach (Match step in Regex.Matches(path, @"([./]?)(\w+)"))
            {
                if (step.Groups[1].Value == "/")
                    type = type.GetInterfaces().First(i => i.IsGenericType && i.GetGenericTypeDefinition().FullName == "System.Collections.Generic.IEnumerable`1").GetGenericArguments()[0];
                property = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).FirstOrDefault(p => p.Name == step.Groups[2].Value);
                if (property == null) return null;
                type = property.PropertyType;
            }
            return property;
        }
    }
}
