/*
 * Checks the KernelWin output calls by capturing the kernel's standard output through
 * Kernel.Output. It also checks Jump, and a message box that a timer reads and closes.
 */
using System.Reflection;
using System.Windows.Forms;
using IDACSharp;
using Xunit;

public class KernelWinTests
{
    public KernelWinTests()
    {
        Kernel.Open();
    }

    [Fact]
    public void MsgInBothFormsPrintsItsText()
    {
        int count = 0;
        // Msg writes its text without adding a newline; the overload with arguments fills in the
        // format items first.
        Assert.Equal("Hello 0x1000\nplain", Kernel.Output(() =>
        {
            KernelWin.Msg("Hello 0x{0:X}\n", 0x1000);
            count = KernelWin.Msg("plain");
        }));
        // Msg returns the count of characters printed, 5 for plain.
        Assert.Equal(5, count);
    }

    [Fact]
    public void EmptyTextPrintsNothing()
    {
        int count = -1;
        Assert.Equal("", Kernel.Output(() =>
        {
            count = KernelWin.Msg("");
            // Null or empty text prints nothing, and Msg reports 0.
            KernelWin.Info(null);
            KernelWin.Warning("");
        }));
        Assert.Equal(0, count);
    }

    [Fact]
    public void InfoAndWarningPrintTheirText()
    {
        Assert.Equal("note;careful", Kernel.Output(() =>
        {
            KernelWin.Info("note;");
            KernelWin.Warning("careful");
        }));
    }

    [Fact]
    public void JumpIsFalseOutsideTheDatabase()
    {
        Assert.True(KernelWin.Jump(0x1000));
        // Jump fails for addresses outside the loaded bytes.
        Assert.False(KernelWin.Jump(0x5000));
    }

    [Fact]
    public void MsgBoxShowsItsText()
    {
        string shown = null;
        // MsgBox does not return until its form closes. The timer's Tick reads the private
        // msgbox_text field of the open form and then closes it.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                shown = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                timer.Stop();
                form.Close();
                // Only the first open form is read.
                return;
            }
        };
        timer.Start();
        KernelWin.MsgBox("Analysis done");
        Assert.Equal("Analysis done", shown);
    }
}
