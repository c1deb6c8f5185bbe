/*
 * Managed holders for database, compiler, operand and instruction details, plus enums whose
 * numbers go to the kernel. Instruction keeps a native instruction pointer: it fills Type from the
 * pointer when built and reuses it to query immediate operand values. The other classes are plain
 * fields.
 */
using System;
using System.Text;

namespace IDACSharp
{
    public class CompilerInfo
    {
        public byte id;
        public byte cm;
        public byte size_i;
        public byte size_b;
        public byte size_e;
        public byte defalign;
        public byte size_s;
        public byte size_l;
        public byte size_ll;

        /// <summary>
        /// Writes one name=value line per field, each ending with a line break, e.g. "id=1";
        /// defalign and size_s come before size_e.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}={1}", "id", id);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "cm", cm);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "size_i", size_i);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "size_b", size_b);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "defalign", defalign);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "size_s", size_s);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "size_e", size_e);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "size_l", size_l);
            sb.AppendLine();
            sb.AppendFormat("{0}={1}", "size_ll", size_ll);
            sb.AppendLine();
            return sb.ToString();
        }
    }

    public class IdaInfo
    {
        private static IdaInfo _Instance = null;
        public UInt16 Version;
        public String Processor;

        public FileType Type;
        public Int64 StartSP;
        public Int64 StartIP;
        public Int64 BeginEA;
        public Int64 MinEA;
        public Int64 MaxEA;
        public Int64 Main;

        public byte AsmType;
        public UInt32 BaseAddress;
        public CompilerInfo Compiler;

        /// <summary>
        /// Private, so no code outside IdaInfo can create an instance.
        /// </summary>
        private IdaInfo()
        {

        }
    }

    public class Operands
    {
        private unsafe op_t* op = null;
        public UInt16 Num;
        public OperandsType Type;
        public UInt16 Offb;
        public UInt16 Offo;
        public OperandsValueType ValueType;
        public UInt32 Value;
        public UInt16 Reg;
        public Int64 Address;
    }

    public class Instruction
    {
        private unsafe insn_t* ins;
        public InstructionType Type;
        public UInt16 Size;
        public Int64 CS;
        public Int64 IP;
        public Int64 EA;
        public Operands Operands1;
        public Operands Operands2;
        public Operands Operands3;
        public Operands Operands4;
        public Operands Operands5;
        public Operands Operands6;

        /// <summary>
        /// Only Type is filled, from the 16-bit value at offset 12 of the record; the other fields
        /// keep their defaults.
        /// </summary>
        public unsafe Instruction(insn_t* i)
        {
            ins = i;
            Type = (InstructionType)(*(UInt16*)((byte*)ins + 12));
        }

        /// <summary>
        /// v is a caller-supplied buffer that receives the values, and n selects the operand; the
        /// kernel's result is returned cast to int.
        /// </summary>
        public unsafe int GetImmVals(int n, UInt32* v)
        {
            // Reads the instruction's address at offset 8 of the record and passes it to the
            // immediate-value query.
            UInt32 ea = *(UInt32*)((byte*)ins + 8);
            return (int)Module1.get_operand_immvals(ea, n, v);
        }
    }

    /// <summary>
    /// Each name carries an explicit number, so reordering the list does not change its value.
    /// </summary>
    public enum FileType : short
    {
        EXE_old = 0,
        COM_old = 1,
        BIN = 2,
        DRV = 3,
        WIN = 4,
        HEX = 5,
        MEX = 6,
        LX = 7,
        LE = 8,
        NLM = 9,
        COFF = 10,
        PE = 11,
        OMF = 12,
        SREC = 13,
        ZIP = 14,
        OMFLIB = 15,
        AR = 16,
        LOADER = 17,
        ELF = 18,
        W32RUN = 19,
        AOUT = 20,
        PRC = 21,
        EXE = 22,
        COM = 23,
        AIXAR = 24,
        MACHO = 25,
    }

    /// <summary>
    /// Implicit numbering from 0: d_word is 1, d_qword 7 and d_3byte 15, so inserting or moving a
    /// name shifts every value after it.
    /// </summary>
    public enum OperandsValueType : short
    {
        d_byte = 0,
        d_word,
        d_dword,
        d_float,
        d_double,
        d_tbyte,
        d_packreal,
        d_qword,
        d_byte16,
        d_code,
        d_void,
        d_fword,
        d_bitfild,
        d_string,
        d_unicode,
        d_3byte,
    }

    /// <summary>
    /// Same names and numbers as InstructionType, from Void 0 through Last 14.
    /// </summary>
    public enum OperandsType : short
    {
        Void = 0,
        Reg = 1,
        Mem = 2,
        Phrase = 3,
        Displ = 4,
        imm = 5,
        Far = 6,
        Near = 7,
        Idpspec0 = 8,
        Idpspec1 = 9,
        Idpspec2 = 10,
        Idpspec3 = 11,
        Idpspec4 = 12,
        Idpspec5 = 13,
        Last = 14,
    }

    public enum InstructionType : short
    {
        Void = 0,
        Reg = 1,
        Mem = 2,
        Phrase = 3,
        Displ = 4,
        imm = 5,
        Far = 6,
        Near = 7,
        /// <summary>
        /// From here on the values are implicit, continuing from Near: Idpspec0 is 8 and Last is
        /// 14.
        /// </summary>
        Idpspec0,
        Idpspec1,
        Idpspec2,
        Idpspec3,
        Idpspec4,
        Idpspec5,
        Last,
    }
}
