// Stand-in for the markup compiler: per .xaml view, a partial x:Class with x:Name fields and an InitializeComponent that loads it.
using System.Linq;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

[Generator]
public class XamlCompiler : IIncrementalGenerator
{
    public void Initialize(IncrementalGeneratorInitializationContext context)
    {
        var views = context.AdditionalTextsProvider.Where(f => f.Path.EndsWith(".xaml")).Combine(context.AnalyzerConfigOptionsProvider);
        context.RegisterSourceOutput(views, (output, view) =>
        {
            view.Right.GlobalOptions.TryGetValue("build_property.projectdir", out var dir);
            view.Right.GlobalOptions.TryGetValue("build_property.rootnamespace", out var assembly);
            var path = view.Left.Path.Substring(dir.Length);
            var root = XElement.Parse(view.Left.GetText().ToString());
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var name = (string)root.Attribute(x + "Class");
            var fields = root.Descendants().Where(e => e.Attribute(x + "Name") != null).Select(e => (
                name: (string)e.Attribute(x + "Name"),
                type: (e.Name.NamespaceName.StartsWith("clr-namespace:") ? e.Name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls") + "." + e.Name.LocalName));
            var dot = name.LastIndexOf('.');
            // The generated InitializeComponent loads the view on every call, unlike the markup
            // compiler's version, which returns at once when the content is already loaded.
            output.AddSource(path.Replace('/', '_') + ".g.cs", $@"namespace {name.Substring(0, dot)}
{{
    partial class {name.Substring(dot + 1)}
    {{
{string.Concat(fields.Select(f => $"        internal global::{f.type} {f.name};\n"))}
        public void InitializeComponent()
        {{
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri(""/{assembly};component/{path}"", global::System.UriKind.Relative));
{string.Concat(fields.Select(f => $"            {f.name} = (global::{f.type})FindName(\"{f.name}\");\n"))}        }}
    }}
}}
");
        });
    }
}
