/*
 * Checks the DIY layout and template stores against the temp application folder that DiyStores
 * sets up. Layouts saved under a name are read back and deleted, and the personal template list
 * round-trips through one JSON file. Every shipped system template must point at an existing cover
 * image and a layout whose widget names split into four parts, and cover images not in an in-use
 * list are deleted. Each test reads DiyStores.Root before GetInstance, so the singleton stores fix
 * their folders under that temp root.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Privotec.Util;
using Product.Base;
using Xunit;

namespace Program.Tests.ProductBase
{
    /// <summary>
    /// Job 1: the DIY layout and template stores under users/&lt;account&gt;/FuturesDiy, and the shipped
    /// system templates.
    /// </summary>
    [Collection("JalsavanSdk statics")]
    public class DiyLayoutAndTemplateStoreTests
    {
        /// <summary>
        /// The folder where the layout store puts one "&lt;name&gt;.json" file per layout, under
        /// the account that DiyStores signs in.
        /// </summary>
        private static string LayoutFolder => DiyStores.InApp("users\\" + DiyStores.Account + "\\FuturesDiy\\DiyLayout");

        [Fact]
        public void LayoutIsSavedPerAccountReadBackAndDeleted()
        {
            // Reading Root runs DiyStores' one-time setup, which makes both stores fix their
            // folders under the temp root. The value itself is not needed.
            var root = DiyStores.Root;
            var store = FuturesDiyLayoutManager.GetInstance();
            var json = "{\"data\":{\"Containers\":[],\"LockStatus\":\"True\"}}";

            store.WriteJson(json, "20261218103000");

            Assert.True(File.Exists(Path.Combine(LayoutFolder, "20261218103000.json")));
            // TrimEnd makes the check ignore any whitespace after the stored JSON, so only the
            // text itself has to match.
            Assert.Equal(json, store.ReadJson("20261218103000").TrimEnd());
            store.DeleteLayoutFile("20261218103000");
            // After the delete, reading the same name returns string.Empty instead of throwing.
            Assert.Equal(string.Empty, store.ReadJson("20261218103000"));
            // A name that was never saved reads as empty, and deleting it is no error.
            store.DeleteLayoutFile("never-saved");
            Assert.Equal(string.Empty, store.ReadJson("never-saved"));
        }

        [Fact]
        public void MyTemplatesRoundTripThroughDiyMyTemplateJson()
        {
            var root = DiyStores.Root;
            var store = FuturesDiyTemplateManager.GetInstance();
            var items = new List<DiyTemplateItem>
            {
                new DiyTemplateItem("20261218090000", "我的一", 1, store.GetCoverImageUrl("20261218090000")),
                new DiyTemplateItem("20261218090100", "我的二", 1, store.GetCoverImageUrl("20261218090100")),
            };

            store.WriteJson(JsonParser.Instanse.Serialize(new FuturesDiyTemplateJson(items)));

            Assert.True(File.Exists(Path.Combine(DiyStores.InApp("users\\" + DiyStores.Account + "\\FuturesDiy"), "DiyMyTemplate.Json")));
            var read = JsonParser.Instanse.DeserializeToStr<FuturesDiyTemplateJson>(store.ReadJson());
            Assert.Equal(new[] { "我的一", "我的二" }, read.data.Select(r => r.Name));
            Assert.Equal(new[] { "20261218090000", "20261218090100" }, read.data.Select(r => r.LayoutID));
            // The cover URL given to the constructor as TemplateUrl must come back as Url after
            // the serialize and deserialize round trip.
            Assert.Equal(items.Select(r => r.TemplateUrl), read.data.Select(r => r.Url));
        }

        [Fact]
        public void ShippedSystemTemplateListPointsAtAShippedLayout()
        {
            var root = DiyStores.Root;
            // The shipped list is copied to the path the program reads it from. InAppFolder then
            // points the base directory at the temp root for the read.
            DiyStores.PutInApp("res\\FutureDiy\\SystemTemplate\\DiySystemTemplate.Json", DiyStores.Shipped("FutureDiy", "SystemTemplate", "DiySystemTemplate.Json"));
            var list = JsonParser.Instanse.DeserializeToStr<FuturesDiyTemplateJson>(DiyStores.InAppFolder(() => FuturesDiyTemplateManager.GetInstance().GetSystemTemplateJson()));
            Assert.NotEmpty(list.data);

            foreach (var template in list.data)
            {
                // Passing template.Url as the message shows which entry has no cover image when
                // the check fails.
                Assert.True(File.Exists(DiyStores.Shipped("FutureDiy", "SystemTemplate", "CoverImage", template.Url)), template.Url);
                // Only the layout named by LayoutID is copied in, so the reader finds exactly that
                // template's file.
                DiyStores.PutInApp(Path.Combine("res\\FutureDiy\\SystemTemplate\\LayOut", template.LayoutID + ".json"), DiyStores.Shipped("FutureDiy", "SystemTemplate", "LayOut", template.LayoutID + ".json"));
                var layout = DiyStores.InAppFolder(() => FuturesDiyLayoutManager.GetInstance().ReadSystemLayoutJson(template.LayoutID));
                // JsonDocument is disposable and holds pooled buffers, so it is released with
                // using at the end of each loop pass.
                using var doc = JsonDocument.Parse(layout);
                var containers = doc.RootElement.GetProperty("data").GetProperty("Containers");
                Assert.True(containers.GetArrayLength() > 0);
                foreach (var container in containers.EnumerateArray())
                {
                    foreach (var widget in container.GetProperty("WidgetList").EnumerateArray())
                    {
                        // name_widgetKey_isTradeWidget_isNeedContact, as the tab splits it when it builds the layout
                        var parts = widget.GetProperty("Name").GetString().Split('_');
                        // For example, "a_b_True_False" splits into four parts, and parts 2 and 3
                        // must parse as bool.
                        Assert.Equal(4, parts.Length);
                        Assert.True(bool.TryParse(parts[2], out _) && bool.TryParse(parts[3], out _));
                    }
                }
            }
            // A layout id with no file reads as string.Empty rather than throwing.
            Assert.Equal(string.Empty, DiyStores.InAppFolder(() => FuturesDiyLayoutManager.GetInstance().ReadSystemLayoutJson("no-such-layout")));
        }

        [Fact]
        public void CoverImagesNotInUseArePruned()
        {
            var root = DiyStores.Root;
            var store = FuturesDiyTemplateManager.GetInstance();
            // GetCoverImageUrl gives the file path the store uses for a cover image, so the test
            // can create both files directly.
            var kept = store.GetCoverImageUrl("keep1");
            var dropped = store.GetCoverImageUrl("drop1");
            File.WriteAllBytes(kept, new byte[] { 1 });
            File.WriteAllBytes(dropped, new byte[] { 1 });

            // The in-use list holds kept and an empty entry. After pruning, kept stays on disk and
            // dropped, which is not in the list, is deleted.
            store.DeleteTemplateCoverImage(new[] { kept, "" });

            Assert.True(File.Exists(kept));
            Assert.False(File.Exists(dropped));
        }
    }
}
