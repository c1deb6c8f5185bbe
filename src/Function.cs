/*
 * Wraps one native function record behind the Area interface. Start, End and Flag read and write
 * the record's bytes at offsets 0, 4 and 8 through a raw pointer, and when a bound's value changes
 * its setter asks the kernel to move the function before writing. The shown finders return null
 * when the kernel gives no record, so the objects they build start with a non-null pointer.
 * Comments, reanalysis, update and add calls hand that same pointer to Module1, and Dispose
 * deletes the record through Module1.delete and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public partial class Function : Area, IDisposable
    {
        /// <summary>
        /// Native record: Start is the 32-bit value at offset 0, End the one at offset 4, and Flag
        /// the 16-bit value at offset 8.
        /// </summary>
        private unsafe func_t* _func;

        private unsafe Function(func_t* fun)
        {
            this.func = fun;
        }

        /// <summary>
        /// The setter also copies the flag word at offset 8 through Flag, whose setter stores it
        /// back at the same offset.
        /// </summary>
        private unsafe func_t* func
        {
            set
            {
                _func = value;
                this.Flag = (FunctionFlag)(*(UInt16*)((byte*)value + 8));
            }
            get
            {
                if (_func == null)
                {
                    _func = Module1.get_func(this.Start);
                }

                return _func;
            }
        }

        /// <summary>
        /// Deletes the record and clears the pointer, so a second call finds it null and does
        /// nothing; ReleaseResource does the same.
        /// </summary>
        private unsafe void FreeResource()
        {
            if (_func != null)
            {
                Module1.delete(func);
                _func = null;
            }
        }

        /// <summary>
        /// Returns null when get_func finds no record for ea, otherwise wraps the pointer it gave.
        /// </summary>
        public static unsafe Function FindByAddress(UInt32 ea)
        {
            func_t* fun = Module1.get_func(ea);
            if (fun == null)
            {
                return null;
            }
            else
            {
                return new Function(fun);
            }
        }

        private unsafe void ReleaseResource()
        {
            if (_func != null)
            {
                Module1.delete(func);
                _func = null;
            }
        }

        /// <summary>
        /// Area's Contains, Intersect and Extend read and write through these overrides, so
        /// Intersect or Extend on a Function goes through func_setstart and func_setend.
        /// </summary>
        public override unsafe UInt32 Start
        {
            get
            {
                return *(UInt32*)func;
            }
            set
            {
                // Tells the kernel to move the function only when the value changes, and writes the
                // record only when the kernel has moved it.
                if (*(UInt32*)func != value)
                {
                    if (Module1.func_setstart(*(UInt32*)func, value) != 0)
                    {
                        return;
                    }
                }

                *(UInt32*)func = value;
            }
        }

        public override unsafe UInt32 End
        {
            get
            {
                return *(UInt32*)((byte*)func + 4);
            }
            set
            {
                // Passes the function start, an address inside the half-open range, to func_setend,
                // and writes the record only when the kernel has moved the end.
                if (*(UInt32*)((byte*)func + 4) != value)
                {
                    if (!Module1.func_setend(*(UInt32*)func, value))
                    {
                        return;
                    }
                }

                *(UInt32*)((byte*)func + 4) = value;
            }
        }

        /// <summary>
        /// The setter only writes the record in memory; unlike the Start and End setters, it makes
        /// no kernel call.
        /// </summary>
        public unsafe FunctionFlag Flag
        {
            get
            {
                return (FunctionFlag)(*(UInt16*)((byte*)func + 8));
            }
            set
            {
                *(UInt16*)((byte*)func + 8) = (UInt16)value;
            }
        }

        public string Name
        {
            get
            {
                return GetFunctionName(this.Start);
            }
        }

        public unsafe string Comment
        {
            set
            {
                // A null or empty value deletes the comment instead of setting it; false selects
                // the regular comment, and RepeatableComment passes true.
                if (string.IsNullOrEmpty(value))
                {
                    Module1.del_func_cmt(func, false);
                }
                else
                {
                    Module1.set_func_cmt(this.func, IDA.CastStringToChar(value), false);
                }
            }
            get
            {
                // Copies the characters that get_func_cmt points to into a managed string.
                return new string(Module1.get_func_cmt(this.func, false));
            }
        }

        public unsafe string RepeatableComment
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    Module1.del_func_cmt(func, true);
                }
                else
                {
                    Module1.set_func_cmt(this.func, IDA.CastStringToChar(value), true);
                }
            }
            get
            {
                return new string(Module1.get_func_cmt(this.func, true));
            }
        }

        public unsafe void ReAnalyze(UInt32 start, UInt32 end, [MarshalAs(UnmanagedType.I1)] bool analyze_parents)
        {
            Module1.reanalyze_function(this.func, start, end, analyze_parents);
        }

        public void ReAnalyze()
        {
            // Covers the whole address space from 0 to UInt32.MaxValue, without reanalysing parent
            // functions.
            this.ReAnalyze(0, UInt32.MaxValue, false);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool Update()
        {
           return Module1.update_func(this.func);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool Add(UInt32 ea1, UInt32 ea2)
        {
            return Module1.add_func(ea1, ea2);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool Add()
        {
            // Passes this wrapper's own record, unlike the static Add, which takes bounds.
            return Module1.add_func_ex(this.func);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static bool Delete(UInt32 ea)
        {
            return Module1.del_func(ea);
        }              

        [return: MarshalAs(UnmanagedType.I1)]
        public bool Delete()
        {
            return Function.Delete(this.Start);
        }

        public static unsafe Function GetItem(int n)
        {
            // n is cast to UInt32, so a negative index wraps to a large one; a null record gives
            // null.
            func_t* fun = Module1.getn_func((UInt32)n);
            if (fun == null)
            {
                return null;
            }
            else
            {
                return new Function(fun);
            }
        }

        public static int TotalCount()
        {
            return (int)Module1.get_func_qty();
        }

        public static int IndexOf(UInt32 ea)
        {
            // The kernel gives -1 when no function holds ea.
            return Module1.get_func_num(ea);
        }

        public static unsafe Function GetPrev(UInt32 ea)
        {
            func_t* fun = Module1.get_prev_func(ea);
            if (fun == null)
            {
                return null;
            }
            else
            {
                return new Function(fun);
            }
        }

        public static unsafe Function GetNext(UInt32 ea)
        {
            func_t* fun = Module1.get_next_func(ea);
            if (fun == null)
            {
                return null;
            }
            else
            {
                return new Function(fun);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches delete the native record and clear the pointer.
            if (disposing)
            {
                this.ReleaseResource();
            }
            else
            {
                this.FreeResource();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Disposal has already released the record, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
