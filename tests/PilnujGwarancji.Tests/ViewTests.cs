/*
 * Checks that each Caliburn.Micro Screen in the ViewModels namespace has a view of the same name
 * that derives from Window. The program file's metadata is read to map each defined type to its
 * base type's full name. Only the view-models are loaded through reflection, to test for Screen.
 * Each view's chain of bases is then followed until it leaves the program.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using Caliburn.Micro;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// The views derive from Window, which cannot load without the desktop runtime, so they are
        /// read from the program's metadata; the view-models are loaded.
        /// </summary>
        [Fact]
        public void EveryScreenHasAWindowNamedAfterIt()
        {
            // The program's assembly, reached through one view-model it contains.
            Assembly program = typeof(PrimaryWindowViewModel).Assembly;
            Dictionary<string, string> baseOf = new Dictionary<string, string>();
            // The file is parsed directly, so the view types are never loaded.
            using (FileStream stream = File.OpenRead(program.Location))
            using (PEReader pe = new PEReader(stream))
            {
                MetadataReader md = pe.GetMetadataReader();
                foreach (TypeDefinition type in md.TypeDefinitions.Select(md.GetTypeDefinition))
                {
                    string name = md.GetString(type.Namespace) + "." + md.GetString(type.Name);
                    // A base from another assembly, such as Window, is a TypeReference; one in the
                    // program is a TypeDefinition; interfaces and the module type have a nil base
                    // and get no entry.
                    EntityHandle parent = type.BaseType;
                    if (parent.Kind == HandleKind.TypeReference)
                    {
                        TypeReference reference = md.GetTypeReference((TypeReferenceHandle)parent);
                        baseOf[name] = md.GetString(reference.Namespace) + "." + md.GetString(reference.Name);
                    }
                    else if (parent.Kind == HandleKind.TypeDefinition && !parent.IsNil)
                    {
                        TypeDefinition definition = md.GetTypeDefinition((TypeDefinitionHandle)parent);
                        baseOf[name] = md.GetString(definition.Namespace) + "." + md.GetString(definition.Name);
                    }
                }
            }

            List<string> screens = baseOf.Keys.Where(n => n.StartsWith("PilnujGwarancji.ViewModels.") && n.EndsWith("ViewModel"))
                .Where(n => typeof(Screen).IsAssignableFrom(program.GetType(n))).ToList();
            // The program is expected to have 20 screens.
            Assert.Equal(20, screens.Count);
            foreach (string screen in screens)
            {
                // For example, PilnujGwarancji.ViewModels.PrimaryWindowViewModel becomes
                // PilnujGwarancji.Views.PrimaryWindowView.
                string view = screen.Substring(0, screen.Length - "Model".Length).Replace(".ViewModels.", ".Views.");
                // Keys are only the program's own types, so the walk stops at the first base from
                // another assembly, or at the view name itself when no such view exists.
                while (baseOf.ContainsKey(view))
                {
                    view = baseOf[view];
                }
                Assert.True(view == "System.Windows.Window", screen + " has no view");
            }
        }
    }
}
