using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

public class ResourcesTests
{
    [Fact]
    public void EveryTextAndImageLoads()
    {
        var properties = typeof(Win.Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(Bitmap)).ToList();
        // Counts every string and Bitmap resource, so adding or removing a resource means changing
        // this number.
        Assert.Equal(197, properties.Count);
        foreach (var property in properties)
            Assert.True(property.GetValue(null) != null, property.Name);
        Assert.Equal("The program is already running.", Win.Properties.Resources.programAlreadyRunning);
    }
}
