/*
 * Tests the payload types DataAdaptor passes between components and the core. CSharpUIData is a
 * key/value store with an iterator, shared native pointers, deep copy and merge. CSharpJson
 * parses, reads members, builds arrays and merges. CSharpDataTable holds rows plus a column
 * header. The assertions record the behavior the adaptor code relies on.
 */
using System.Collections.Generic;
using DataAdaptor;
using Xunit;

namespace Program.Tests.Adaptor
{
    public class PayloadTests
    {
        [Fact]
        public void UiDataKeepsReadsAndIteratesWhatIsSet()
        {
            var data = new CSharpUIData();
            data.SetData("msg", "hello");
            data.SetData("level", 2);
            data.SetData("event", new SortedSet<string> { "quote", "trade" });
            var sub = new CSharpUIData();
            sub.SetData("name", "x");
            // SetDataShared takes the nested object by ref and stores it as an object entry
            // (DT_OBJECT) under "obj".
            data.SetDataShared("obj", ref sub);

            Assert.Equal("hello", data.GetDataString("msg"));
            // Numbers read back as text, and a missing key gives "" rather than null. A set entry,
            // not being a plain field, also reads as "".
            Assert.Equal("2", data.GetDataString("level"));
            Assert.Equal("", data.GetDataString("missing"));
            Assert.Equal("", data.GetDataString("event"));
            var types = new List<DATA_TYPE>();
            // Iteration pattern: Iter_FetchHead, then Iter_FetchNext until it returns false.
            // Iter_GetDataType describes the current entry.
            for (bool ok = data.Iter_FetchHead(); ok; ok = data.Iter_FetchNext())
            {
                types.Add(data.Iter_GetDataType());
            }
            // Keys were set as msg, level, event, obj, but the order expected is event, level,
            // msg, obj, which is sorted key order: set, field, field, object.
            Assert.Equal(new[] { DATA_TYPE.DT_SET, DATA_TYPE.DT_FIELD, DATA_TYPE.DT_FIELD, DATA_TYPE.DT_OBJECT }, types);
            // Once the iterator has run past the end there is no current entry, so the type is
            // DT_NULL.
            Assert.Equal(DATA_TYPE.DT_NULL, data.Iter_GetDataType());

            data.clear();
            Assert.False(data.Iter_FetchHead());
            Assert.Equal("", data.GetDataString("msg"));
        }

        [Fact]
        public void UiDataDeepCopyIsIndependentAndCombineOverwrites()
        {
            var src = new CSharpUIData();
            src.SetData("a", "1");
            src.SetData("b", "2");
            var copy = new CSharpUIData();
            copy.SetData("old", "x");

            // DeepCopyFrom replaces the target's old contents ("old" is gone) and copies values,
            // so later changes to src do not show in copy.
            copy.DeepCopyFrom(src);
            src.SetData("a", "changed");
            Assert.Equal("1", copy.GetDataString("a"));
            Assert.Equal("", copy.GetDataString("old"));

            var other = new CSharpUIData();
            other.SetData("b", "3");
            other.SetData("c", "4");
            // CombineData overwrites shared keys and adds new ones: b changes from 2 to 3, c is
            // added and a stays 1.
            Assert.True(copy.CombineData(other));
            Assert.Equal("1", copy.GetDataString("a"));
            Assert.Equal("3", copy.GetDataString("b"));
            Assert.Equal("4", copy.GetDataString("c"));
        }

        [Fact]
        public unsafe void UiDataOverNativePointerSharesTheObjectAndDoesNotFreeIt()
        {
            var owner = new CSharpUIData();
            owner.SetData("msg", "hi");

            // GetUiData exposes the native object. A CSharpUIData built over that pointer is a
            // view: writes through it reach owner, and disposing it leaves the object alive.
            var view = new CSharpUIData(owner.GetUiData());
            Assert.Equal("hi", view.GetDataString("msg"));
            view.SetData("reply", "ok");
            view.Dispose();

            Assert.Equal("ok", owner.GetDataString("reply"));
            // Disposing the owner clears its pointer, after which reads give "".
            owner.Dispose();
            Assert.True(owner.GetUiData() == null);
            Assert.Equal("", owner.GetDataString("msg"));
        }

        [Fact]
        public void JsonReadsMembersAndTheNodeItself()
        {
            var json = new CSharpJson("{\"A\":\"a.dll\",\"B\":{\"namespace\":\"N\",\"n\":5,\"o\":{\"k\":true}}}");
            var map = new Dictionary<string, CSharpJson>();

            // GetAllJsonObject fills map with one node per member, in document order.
            Assert.True(json.GetAllJsonObject(ref map));
            Assert.Equal(new[] { "A", "B" }, map.Keys);
            // An empty key reads the node's own value. A string reads as its text, a number as
            // "5", and a nested object as compact JSON.
            Assert.Equal("a.dll", map["A"].GetValue("", ""));
            Assert.Equal("N", map["B"].GetValue("namespace", ""));
            Assert.Equal("5", map["B"].GetValue("n", ""));
            Assert.Equal("{\"k\":true}", map["B"].GetValue("o", ""));
            Assert.Equal("def", map["B"].GetValue("none", "def"));
            // The default is returned for a missing member and also when the node is not an
            // object. Such a node also refuses GetAllJsonObject.
            Assert.Equal("def", map["A"].GetValue("namespace", "def"));
            Assert.False(map["A"].GetAllJsonObject(ref map));
        }

        [Fact]
        public void JsonRejectsBadText()
        {
            var json = new CSharpJson();
            Assert.True(json.IsEmpty());
            // A failed parse leaves the node empty. "{}" parses but still counts as empty, and
            // null text is rejected.
            Assert.False(json.Parse("{\"A\":"));
            Assert.True(json.IsEmpty());
            Assert.True(json.Parse("{}"));
            Assert.True(json.IsEmpty());
            Assert.False(new CSharpJson().Parse(null));
        }

        [Fact]
        public void JsonSetPushEraseAndCombine()
        {
            var one = new CSharpJson();
            one.SetValue(1);
            var yes = new CSharpJson();
            yes.SetValue(true);
            var arr = new CSharpJson();
            // An empty node becomes an array on the first push. A node already holding a number
            // refuses a push.
            Assert.True(arr.PushArrayValue(one));
            Assert.True(arr.PushArrayValue(yes));
            Assert.Equal("[1,true]", arr.GetValue("", ""));
            Assert.False(one.PushArrayValue(yes));

            // Erase matches by value: it removes the element equal to 1 once, and a second attempt
            // finds nothing.
            Assert.True(arr.EraseArrayValue(one));
            Assert.False(arr.EraseArrayValue(one));
            Assert.Equal("[true]", arr.GetValue("", ""));

            var obj = new CSharpJson("{\"x\":1}");
            // Members of the argument overwrite existing ones (x becomes 3) and new ones are
            // appended after them (y), which gives {"x":3,"y":2}.
            obj.CombineTwoJson(new CSharpJson("{\"y\":2,\"x\":3}"));
            Assert.Equal("{\"x\":3,\"y\":2}", obj.GetValue("", ""));

            var map = new Dictionary<string, CSharpJson>();
            obj.GetAllJsonObject(ref map);
            // Nodes from GetAllJsonObject are live views, so setting map["y"] changes obj itself.
            map["y"].SetValue(2.5);
            Assert.Equal("2.5", obj.GetValue("y", ""));

            var copy = new CSharpJson();
            copy.DeepCopyFrom(obj);
            obj.SetValue(7L);
            // copy still reads x as 3 after obj was replaced by 7, so DeepCopyFrom does not share
            // nodes.
            Assert.Equal("3", copy.GetValue("x", ""));
        }

        [Fact]
        public void DataTableKeepsRowsAndHeader()
        {
            var table = new CSharpDataTable();
            table.SetColumnNumber(3);
            Assert.Equal(0, table.InsertItem(0));
            // With one row already present, an argument of 9 is expected to give index 1. The
            // returned value is the index the row ended up at.
            Assert.Equal(1, table.InsertItem(9));
            Assert.Equal(2, table.GetItemCount());
            // New cells read as 0.
            Assert.Equal(0L, table.GetItemInt64(1, 2));
            Assert.Equal(0, table.FindItem(0, 0));
            Assert.Equal(-1, table.FindItem(0, 2));

            var other = new CSharpDataTable();
            Assert.True(other.CopyHeader(table));
            Assert.Equal(3, other.GetColumnNumber());
            other.InsertTable(table);
            // InsertItem(table, row) copies that row of table and returns its new index, or -1
            // when the row does not exist.
            Assert.Equal(2, other.InsertItem(table, 1));
            Assert.Equal(-1, other.InsertItem(table, 5));
            Assert.Equal(3, other.GetItemCount());
            // DeleteItem returns how many rows it removed: 1, or 0 for a row that does not exist.
            Assert.Equal(1, other.DeleteItem(0));
            Assert.Equal(0, other.DeleteItem(5));
            Assert.Equal(2, other.GetItemCount());

            // Empty clears the header as well as the rows. After Dispose, inserts are expected to
            // fail with -1 and the count to read 0.
            other.Empty();
            Assert.Equal(0, other.GetItemCount());
            Assert.Equal(0, other.GetColumnNumber());
            table.Dispose();
            Assert.Equal(-1, table.InsertItem(0));
            Assert.Equal(0, table.GetItemCount());
        }
    }
}
