/*
 * Builds minimal instruction records on the stack. It checks that GetImmVals reads the dword at
 * the record's address once that byte is marked as dword data, and finds nothing on an unknown
 * byte.
 */
using IDACSharp;
using Xunit;

public class InstructionTests
{
    public InstructionTests()
    {
        Kernel.Open();
    }

    /// <summary>
    /// An instruction record: its address at offset 8, its type at 12.
    /// </summary>
    static unsafe Instruction At(byte* record, uint ea)
    {
        *(uint*)(record + 8) = ea;
        *(ushort*)(record + 12) = (ushort)InstructionType.imm;
        // The record lives on the caller's stack, so the Instruction is used only within that
        // test.
        return new Instruction((insn_t*)record);
    }

    [Fact]
    public unsafe void GetImmValsGivesTheDwordAtTheRecordsAddress()
    {
        // Marks 0x3000 as dword data while keeping its other flag bits, so GetImmVals has a value
        // to read.
        Bytes.SetFlags(0x3000, Bytes.GetFlags(0x3000) | 0x20000400);
        byte* record = stackalloc byte[16];
        uint value = 0;
        Instruction instruction = At(record, 0x3000);
        Assert.Equal(InstructionType.imm, instruction.Type);
        // The return is the count of values written through the pointer.
        Assert.Equal(1, instruction.GetImmVals(0, &value));
        Assert.Equal(0x12345678u, value);
    }

    [Fact]
    public unsafe void GetImmValsGivesNoneOnAnUnknownByte()
    {
        byte* record = stackalloc byte[16];
        uint value = 0;
        // Without those flags the byte is unknown and yields no values.
        Assert.Equal(0, At(record, 0x3000).GetImmVals(0, &value));
    }
}
