/*
 * Tests two GardeVex.UI pieces. The first is a DragResizeElement's position, size and selection
 * setters and the events they raise. The second checks that each XAML dictionary named in
 * ThemeManager's catalogue is compiled into the UI assembly under the key its pack URI points to.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using GardeVex.UI.Controls.Layout;
using GardeVex.UI.Themes;
using Xunit;

namespace GardeVex.Tests
{
    public class DragResizeElementTests
    {
        /// <summary>
        /// Adds nothing; it only gives the test an instance of DragResizeElement.
        /// </summary>
        private class Element : DragResizeElement
        {
        }

        [Fact]
        public void MovesAndResizesWithNegativeSizesClampedAndReportsEachChangeAndSelection()
        {
            var element = new Element();
            var moves = 0;
            var changed = new List<string>();
            element.OnPositionChanged += (sender, e) => moves++;
            element.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            element.X = 200;
            element.Y = -50;
            // A negative Width is clamped to 0, but a negative Y is kept. Each of the four sets
            // raises one position event and one property change.
            element.Width = -10;
            element.Height = 300;

            Assert.Equal(200, element.X);
            Assert.Equal(-50, element.Y);
            Assert.Equal(0, element.Width);
            Assert.Equal(300, element.Height);
            Assert.Equal(4, moves);
            Assert.Equal(new[] { "X", "Y", "Width", "Height" }, changed);

            // Selection is reported only when it changes.
            var selections = 0;
            element.OnSelectedChanged += (sender, e) => selections++;
            element.IsSelected = true;
            element.IsSelected = true;
            element.IsSelected = false;
            Assert.Equal(2, selections);
        }
    }

    public class ThemeCatalogueTests
    {
        /// <summary>
        /// Every dictionary a theme of the catalogue names is compiled into GardeVex.UI under the
        /// path ThemeManager loads it from (BasePath + Folder/Path, and Folder/colour Path).
        /// </summary>
        [Fact]
        public void EveryThemeDictionaryIsInTheAssemblyWhereThemeManagerLoadsIt()
        {
            var assembly = typeof(ThemeManager).Assembly;
            var compiled = new HashSet<string>();
            // WPF compiles each XAML page to BAML and stores it in the assembly's g.resources
            // under its lower-case path; those keys are gathered here.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("GardeVex.UI.g.resources")))
            {
                foreach (DictionaryEntry entry in reader) compiled.Add((string)entry.Key);
            }

            var themes = ThemeManager.Themes;
            Assert.Equal(ThemeManager.SystemThemeName, themes[0].Name);
            // The first theme, the system one, is skipped. Every other theme contributes its main
            // dictionary plus one per colour, each relative to the theme's folder.
            var locations = themes.Skip(1).SelectMany(theme => new[] { theme.Path }
                .Concat(theme.Colors.Select(color => color.Path))
                .Select(path => theme.Folder + "/" + path)).ToList();
            Assert.Equal(4, locations.Count);
            foreach (var location in locations)
            {
                var uri = ThemeManager.BasePath + location;
                Assert.StartsWith("/GardeVex.UI;component/", uri);
                // The pack-URI prefix is stripped, and the rest is lower-cased with .xaml swapped
                // for .baml to form its compiled key.
                var resource = uri.Substring("/GardeVex.UI;component/".Length).ToLowerInvariant().Replace(".xaml", ".baml");
                Assert.Contains(resource, compiled);
            }
        }
    }
}
