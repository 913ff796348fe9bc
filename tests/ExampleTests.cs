/*
 * Runs the program's entry point with console output captured, and checks that lines from each
 * mini game's run reach the console.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : HostTest
{
    [Fact]
    public void TheStartPlaysEachMiniGame()
    {
        TextWriter output = Console.Out;
        StringWriter shown = new StringWriter();
        // Console.SetOut changes the whole process, so the finally puts the old writer back even
        // if Main throws.
        Console.SetOut(shown);
        try
        {
            Program.Main();
        }
        finally
        {
            Console.SetOut(output);
        }
        string text = shown.ToString();
        Assert.Contains("txtKetQua: Tài 12", text);
        Assert.Contains("Text3: Đôi J+ | Text4: +250IP", text);
        Assert.Contains("Bạn phải chọn cửa đặt trước khi quay.", text);
        Assert.Contains("Text3: +200 | Text4: x2 mức cược", text);
        Assert.Contains("txtKetQua: 10.000 XU", text);
    }
}
