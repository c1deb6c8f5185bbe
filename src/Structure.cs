/*
 * Copies native structure records into managed snapshots. Struct reads its ID, member count,
 * member pointer and props, then builds a Member from each 20-byte member entry; no pointer is
 * kept afterwards. The static methods forward index and ID lookups to Module1, and FindStructByID
 * turns an ID into a snapshot.
 */
using System;
using System.Collections.Generic;

namespace IDACSharp
{
    public class Member
    {
        public UInt32 ID;
        public UInt32 Start;
        public UInt32 End;
        public UInt32 Flag;
        public UInt32 Props;

        /// <summary>
        /// Five consecutive 32-bit fields at offsets 0 to 16, which is why Struct steps through
        /// members 20 bytes apart.
        /// </summary>
        public unsafe Member(member_t* entity)
        {
            this.ID = *(UInt32*)entity;
            this.Start = *(UInt32*)((byte*)entity + 4);
            this.End = *(UInt32*)((byte*)entity + 8);
            this.Flag = *(UInt32*)((byte*)entity + 12);
            this.Props = *(UInt32*)((byte*)entity + 16);
        }
    }

    public class Struct
    {
        public UInt32 ID;
        public List<Member> Members;
        public UInt32 Props;

        public unsafe Struct(struc_t* entity)
        {
            this.ID = *(UInt32*)entity;
            // Props follows the member count, the members pointer and a 2-byte field, so its
            // offset depends on the pointer size.
            this.Props = *(UInt32*)((byte*)entity + 8 + IntPtr.Size + 2);
            // Members stays null, not an empty list, when the count at offset 4 is zero.
            if (*(UInt32*)((byte*)entity + 4) > 0)
            {
                this.Members = new List<Member>();
                for (UInt32 i = 0; i < *(UInt32*)((byte*)entity + 4); i++)
                {
                    // Member i starts i * 20 bytes past the array pointer stored at offset 8, so
                    // member 2 is at byte 40.
                    member_t* mid = (member_t*)(*(byte**)((byte*)entity + 8) + (i * 20));
                    Member item = new Member(mid);
                    this.Members.Add(item);
                }
            }
        }

        public static unsafe Struct FindStructByID(UInt32 id)
        {
            // Returns null when get_struc gives no record for id.
            struc_t* entity = Module1.get_struc(id);
            if (entity == null)
            {
                return null;
            }
            else
            {
                return new Struct(entity);
            }
        }

        public static UInt32 TotalCount()
        {
            return Module1.get_struc_qty();
        }

        public static UInt32 GetFirstStructIndex()
        {
            return Module1.get_first_struc_idx();
        }

        public static UInt32 GetLastStructIndex()
        {
            return Module1.get_last_struc_idx();
        }

        public static UInt32 GetPrevStructIndex(UInt32 idx)
        {
            return Module1.get_prev_struc_idx(idx);
        }

        public static UInt32 GetNextStructIndex(UInt32 idx)
        {
            return Module1.get_next_struc_idx(idx);
        }

        public static UInt32 GetStructIndex(UInt32 id)
        {
            return Module1.get_struc_idx(id);
        }

        /// <summary>
        /// Returns an ID, which FindStructByID turns into a Struct.
        /// </summary>
        public static UInt32 GetStructByIndex(UInt32 index)
        {
            return Module1.get_struc_by_idx(index);
        }

        public static unsafe UInt32 GetStructID(String name)
        {
            // A null or empty name reaches the kernel as a null pointer.
            return Module1.get_struc_id(IDA.CastStringToChar(name));
        }
    }
}
