using System;
using System.Reflection;
using System.Resources;
using Com.Tag2Find.Desktop.Resources;
using Com.Tag2Find.Desktop.Resources.Text.GUI;
using Net.Cydalor.CommonUtils.Globalization;
using Xunit;

public class ResourcesTests
{
    [Fact]
    public void EveryImagePropertyReturnsAnImageOfItsType()
    {
        var properties = typeof(T2FImageRes).GetProperties(BindingFlags.Public | BindingFlags.Static);
        int images = 0;
        foreach (var property in properties)
        {
            // Only properties typed from System.Drawing count as images.
            if (property.PropertyType.Namespace != "System.Drawing") continue;
            Assert.IsType(property.PropertyType, property.GetValue(null));
            images++;
        }
        // The count is pinned, so adding or removing an image property fails this test until it is
        // updated.
        Assert.Equal(103, images);
    }

    [Fact]
    public void TextPropertiesAndFormatGiveTheirTexts()
    {
        foreach (var property in typeof(Text).GetProperties(BindingFlags.Public | BindingFlags.Static))
        {
            if (property.PropertyType == typeof(string))
                Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);
        }
        string message = Text.KernelMessageUnableToAttachIdToFileMessageFormat("report.txt");
        Assert.Contains("report.txt", message);
        // The placeholder must be substituted, not left in the text.
        Assert.DoesNotContain("{0}", message);
    }

    [Fact]
    public void EveryTextKeyIsAKeyOfTheResourceItsAttributeNames()
    {
#pragma warning disable 618
        var attribute = (ResourceKeyAttribute)Attribute.GetCustomAttribute(typeof(TextKeyR), typeof(ResourceKeyAttribute));
        // The attribute's BaseName names the resource set, which is looked up in TextKeyR's own
        // assembly.
        var manager = new ResourceManager(attribute.BaseName, typeof(TextKeyR).Assembly);
        foreach (string key in Enum.GetNames(typeof(TextKeyR)))
            Assert.NotNull(manager.GetString(key));
#pragma warning restore 618
    }

    [Fact]
    public void ContactAndLinksAreGiven()
    {
        Assert.Contains("@", EMailAddresses.Contact);
        foreach (string link in new[] { URLs.FAQ, URLs.PrivacyPolicy, URLs.Webpage })
            Assert.True(Uri.IsWellFormedUriString(link, UriKind.Absolute), link);
    }
}
