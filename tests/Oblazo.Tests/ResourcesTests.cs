/*
 * Checks that the localized string lookup returns the English text for a known key and null for an
 * unknown one, and that every non-public static resource property on the three resource classes
 * yields a value.
 */
using System;
using System.Linq;
using System.Reflection;
using CoreUtilities;
using Xunit;

namespace Oblazo.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void Localization_GetString_ReadsTheEnglishResourceSet()
        {
            Assert.Equal("No home page has been set.", Localization.GetString("NoHome"));
            Assert.Null(Localization.GetString("NoSuchKey"));
        }

        [Fact]
        public void EveryResourceTheCodeReadsIsThere()
        {
            // ResourceManager is skipped because it is the accessor and not a resource. Each other
            // property that returns null is reported as Type.Property, so a failure names every
            // missing entry.
            var missing = new[] { typeof(English), typeof(Header), typeof(Oblazo.Properties.Resources) }
                .SelectMany(t => t.GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
                .Where(p => p.Name != "ResourceManager" && p.GetValue(null) == null)
                .Select(p => p.DeclaringType.Name + "." + p.Name);
            Assert.Empty(missing);
        }
    }
}
