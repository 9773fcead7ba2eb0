using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Data;
using Xunit;

public class DataTests
{
    public DataTests()
    {
        // Pin the culture so the expected strings, such as "1.5 KB" and "03/05/2024", hold on any
        // machine.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public void BhoFormatsItsSizeAndDate()
    {
        var bho = new Bho { Size = 1536, DateModified = new DateTime(2024, 3, 5, 14, 30, 0) };
        Assert.Equal("1.5 KB", bho.FormattedSize);
        bho.Size = 5368709120;
        Assert.Equal("5 GB", bho.FormattedSize);
        Assert.Equal("03/05/2024", bho.FormattedDateModified);
    }

    [Fact]
    public void SizesTakeTheLargestUnitWithAtMostTwoDecimals()
    {
        // 1234567 / 1048576 = 1.177..., which rounds to 1.18 MB. TB is the largest unit, so 2^50
        // shows as 1024 TB.
        var cases = new[] {
            Tuple.Create(0UL, "0 B"), Tuple.Create(1023UL, "1023 B"), Tuple.Create(1024UL, "1 KB"),
            Tuple.Create(1234567UL, "1.18 MB"), Tuple.Create(1099511627776UL, "1 TB"),
            Tuple.Create(1125899906842624UL, "1024 TB"),
        };
        foreach (var c in cases)
            Assert.Equal(c.Item2, new ProcessInfo { Memory = c.Item1 }.FormattedMemory);
        Assert.Equal("512 B", new ProcessInfo { VirtualMemory = 512 }.FormattedVirtualMemory);
    }

    [Fact]
    public void PathGivesTheFileIconOrBlankImages()
    {
        var info = new ProcessInfo();
        Assert.Null(info.Image);
        Assert.Null(info.BigImage);

        info.Path = typeof(DataTests).Assembly.Location;
        Assert.Equal(new System.Drawing.Size(16, 16), info.Image.Size);
        Assert.Equal(new System.Drawing.Size(32, 32), info.BigImage.Size);
        var image = info.Image;
        // Setting the same path again keeps the cached image.
        info.Path = typeof(DataTests).Assembly.Location;
        Assert.Same(image, info.Image);

        // A path with no file still yields blank 16x16 and 32x32 images, and the earlier image is
        // disposed, so reading its Width throws.
        info.Path = "/no/such/file.exe";
        Assert.Equal(new System.Drawing.Size(16, 16), info.Image.Size);
        Assert.Equal(new System.Drawing.Size(32, 32), info.BigImage.Size);
        Assert.NotSame(image, info.Image);
        Assert.Throws<ArgumentException>(() => image.Width);
    }

    [Fact]
    public void TotalProcessorTimeShowsHoursPastADay()
    {
        // 26.5 hours shows as 26:30:00, not as days.
        var info = new ProcessInfo { TotalProcessorTime = TimeSpan.FromHours(26.5) };
        Assert.Equal("26:30:00", info.FormattedTotalProcessorTime);
    }

    [Fact]
    public void UpdateCopiesTheSnapshotAndWorksOutCpuPercent()
    {
        var info = new ProcessInfo();
        // The first update has no earlier sample to compare with, so CpuPercent stays 0.
        info.Update(Snapshot(1000, 1));
        Assert.Equal(0, info.CpuPercent);
        info.Update(new ProcessInfo {
            InfoType = ProcessInfoTypeEnum.Process, ProcessName = "app", Memory = 2048, Description = "App",
            StartTime = "09:00", Company = "Maker", Priority = 8, Handles = 40, Threads = 3,
            TotalProcessorTime = TimeSpan.FromSeconds(3), VirtualMemory = 4096,
        });
        Assert.Equal(20, info.CpuPercent);
        Assert.Equal("app", info.ProcessName);
        Assert.Equal("2 KB", info.FormattedMemory);
        Assert.Equal("App", info.Description);
        Assert.Equal("09:00", info.StartTime);
        Assert.Equal("Maker", info.Company);
        Assert.Equal(8, info.Priority);
        Assert.Equal(40, info.Handles);
        Assert.Equal(3, info.Threads);
        Assert.Equal("4 KB", info.FormattedVirtualMemory);
        Assert.Equal("00:00:03", info.FormattedTotalProcessorTime);
    }

    [Fact]
    public void UpdateTellsABoundListWhatChanged()
    {
        var rows = new BindingList<ProcessInfo> { new ProcessInfo() };
        // Prime the row so the later snapshots are measured against this one.
        rows[0].Update(Snapshot(100, 1));
        var changed = new System.Collections.Generic.List<string>();
        rows.ListChanged += (s, e) => changed.Add(e.ListChangedType + " " + e.PropertyDescriptor.Name);

        rows[0].Update(Snapshot(200, 3));
        // Only changed values raise events, under the names of the bound properties
        // FormattedMemory and CpuPercent.
        Assert.Equal(new[] { "ItemChanged FormattedMemory", "ItemChanged CpuPercent" }, changed);

        changed.Clear();
        // The same memory and the same two-second step in processor time leave every value
        // unchanged, so nothing is reported.
        rows[0].Update(Snapshot(200, 5));
        Assert.Empty(changed);
    }

    static ProcessInfo Snapshot(ulong memory, int processorSeconds)
    {
        return new ProcessInfo { Memory = memory, TotalProcessorTime = TimeSpan.FromSeconds(processorSeconds) };
    }
}
