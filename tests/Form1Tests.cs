using System.Windows.Forms;
using ThumbnailGenerator;
using Xunit;

public class Form1Tests
{
    [Fact]
    public void StartsWithItsTitleAndIcon()
    {
        using (var form = new Form1())
        {
            Assert.Equal("Maximum Traffic Thumbnail Creator", form.Text);
            Assert.NotNull(form.Icon);
        }
    }
}
