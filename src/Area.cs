/*
 * A half-open address range from Start up to but not including End, with value equality on both
 * bounds, ordering by Start only, containment tests, and in-place intersection and extension.
 * Start and End are virtual, and every method reaches the bounds through them. Function overrides
 * them, so the same logic runs against its native record.
 */
using System;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public class Area
    {
        private UInt32 _Start;
        private UInt32 _End;

        /// <summary>
        /// Assigns through the virtual properties, so an overriding setter runs here too.
        /// </summary>
        public Area(UInt32 ea1, UInt32 ea2)
        {
            this.Start = ea1;
            this.End = ea2;
        }
        public Area()
        {
        }
        public virtual UInt32 Start
        {
            get
            {
                return _Start;
            }
            set
            {
                _Start = value;
            }
        }

        public virtual UInt32 End
        {
            get
            {
                return _End;
            }
            set
            {
                _End = value;
            }
        }
        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Equals(object area)
        {
            if (Object.ReferenceEquals(area, null))
            {
                return false;
            }

            if ((this.Start == ((Area)area).Start) && (this.End == ((Area)area).End))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Built from Start and End, the fields Equals compares.
            return this.Start.GetHashCode() ^ this.End.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool operator ==(Area area1, Area area2)
        {
            // Two nulls compare equal and one null compares unequal; only when both are set does
            // Equals compare the bounds.
            if (Object.ReferenceEquals(area1, null))
            {
                return Object.ReferenceEquals(area2, null);
            }

            if (Object.ReferenceEquals(area2, null))
            {
                return false;
            }

            return area1.Equals(area2);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool operator !=(Area area1, Area area2)
        {
            return !(area1 == area2);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool operator >(Area area1, Area area2)
        {
            // Compares Start only: [0x10,0x20) and [0x10,0x30) are neither greater nor less than
            // each other, yet == calls them unequal.
            if (area1.Start > area2.Start)
            {
                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool operator <(Area area1, Area area2)
        {
            if (area1.Start < area2.Start)
            {
                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool Contains(Area area)
        {
            // Both bounds are inclusive here, so an equal range or an empty one lying inside this
            // range counts as contained.
            return ((area.Start >= this.Start) && (area.End <= this.End));
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool Contains(UInt32 ea)
        {
            // Half-open: on [0x10,0x20) an ea of 0x1F is inside and 0x20 is not.
            return ((this.Start <= ea) && (ea < this.End));
        }

        public void Clear()
        {
            this.Start = 0;
            this.End = 0;
        }

        public bool Empty
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get
            {
                return (this.Start >= this.End);
            }
        }

        public UInt32 Size
        {
            get
            {
                // Unsigned subtraction, so the size is only meaningful when End >= Start;
                // otherwise it wraps around.
                return this.End - this.Start;
            }
        }

        public void Intersect(Area area)
        {
            if (this.Start < area.Start)
            {
                this.Start = area.Start;
            }

            if (this.End > area.End)
            {
                this.End = area.End;
            }

            // Disjoint ranges collapse to an empty range at the new start: [0x10,0x30) with
            // [0x40,0x50) gives Start 0x40 and End 0x30, then End 0x40.
            if (this.End < this.Start)
            {
                this.End = this.Start;
            }
        }

        public void Extend(UInt32 ea)
        {
            if (this.Start > ea)
            {
                this.Start = ea;
            }

            // End becomes ea itself, so after extending [0x10,0x20) by 0x30 the range is
            // [0x10,0x30) and Contains(0x30) is still false.
            if (this.End < ea)
            {
                this.End = ea;
            }
        }
    }
}
