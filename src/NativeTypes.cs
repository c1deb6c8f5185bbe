// Native records and enums of the kernel and the C++ runtime. The code reads and writes them by
// byte offset through pointers only, so each is declared empty here.

public struct func_t { }
public struct area_t { }
public struct areacb_t { }
public struct netnode { }
public struct struc_t { }
public struct member_t { }
public struct insn_t { }
public struct op_t { }
public struct segment_t { }
public struct idc_value_t { }
public struct dn { }
public struct dp { }
public struct cy { }
public struct gcroot { }
public struct _EXCEPTION_POINTERS { }
public enum cref_t { }
public enum dref_t { }
public enum __enative_startup_state { }

namespace std
{
    public struct locale
    {
        public struct facet { }
    }
    public struct basic_string { }
    public struct exception { }
    public struct ds { }
    public struct _Container_base_aux { }
    public struct logic_error { }
    public struct runtime_error { }
    public struct _Fac_node { }
    public struct bb { }
}

namespace c
{
    public struct LanguageSupport { }
    public struct Progress
    {
        public enum State { }
    }
    public class ThisModule { }
}
