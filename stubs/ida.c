/*
 * A plain stand-in for the disassembler's kernel, which these machines lack. It is not the
 * kernel: it decodes no instruction set and analyses nothing. It holds a small database read
 * from a text file by open_database and exports only the calls that the library makes.
 *
 * Database format: plain text, one record a line, numbers in hex, '#' starts a comment.
 *   bytes EA B0 B1 ...            bytes loaded from EA on
 *   func START END [NAME]         a function over [START, END)
 *   struc ID PROPS NAME           a structure
 *   member ID SOFF EOFF FLAG PROPS   a member of the last struc
 *
 * Built with: gcc -shared -fPIC -o libida.so ida.c
 */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t ea_t;
#define BADADDR 0xFFFFFFFFu

/* Flag bits, as the library's flag tests read them. */
#define FF_IVL 0x100u
#define FF_TAIL 0x200u
#define FF_DATA 0x400u
#define FF_CODE 0x600u
#define MS_CLS 0x600u
#define FF_COMM 0x800u
#define FF_REF 0x1000u
#define DT_TYPE 0xF0000000u
#define FF_ASCI 0x50000000u

/* Loaded bytes: one chunk a 'bytes' line, a flag word a byte. */
struct chunk { ea_t start; uint32_t size; uint32_t *flags; };
static struct chunk *chunks;
static int nchunks;

/* Address comments, regular (0) and repeatable (1). */
struct comment { ea_t ea; int rpt; char *text; };
static struct comment *comments;
static int ncomments;

/* The function table, kept in address order. */
struct func { ea_t start, end; uint16_t flags; char *name; char *cmt[2]; };
static struct func *funcs;
static int nfuncs;

/* The record handed out for a function: start at +0, end at +4, flags at +8. */
typedef struct { ea_t start, end; uint16_t flags; } func_t;

struct xref { ea_t from, to; int type; bool code; };
static struct xref *xrefs;
static int nxrefs;

#pragma pack(push, 1)
typedef struct { uint32_t id, soff, eoff, flag, props; } member_t;
typedef struct { uint32_t id; uint32_t memqty; member_t *members; uint16_t age; uint32_t props; } struc_t;
#pragma pack(pop)
static struc_t *strucs;
static char **struc_names;
static int nstrucs;

static void *grow(void *array, int count, size_t size)
{
    return realloc(array, (count + 1) * size);
}

static uint32_t *flags_at(ea_t ea)
{
    for (int i = 0; i < nchunks; i++)
        if (ea - chunks[i].start < chunks[i].size)
            return &chunks[i].flags[ea - chunks[i].start];
    return NULL;
}

/* Reads n little-endian bytes from ea into *value; false when one is not loaded. */
static bool read_bytes(ea_t ea, int n, uint32_t *value)
{
    *value = 0;
    for (int i = 0; i < n; i++) {
        uint32_t *f = flags_at(ea + i);
        if (f == NULL)
            return false;
        *value |= (*f & 0xFFu) << (8 * i);
    }
    return true;
}

static void free_func(struct func *f)
{
    free(f->name);
    free(f->cmt[0]);
    free(f->cmt[1]);
}

static void clear_database(void)
{
    for (int i = 0; i < nchunks; i++)
        free(chunks[i].flags);
    for (int i = 0; i < ncomments; i++)
        free(comments[i].text);
    for (int i = 0; i < nfuncs; i++)
        free_func(&funcs[i]);
    for (int i = 0; i < nstrucs; i++) {
        free(strucs[i].members);
        free(struc_names[i]);
    }
    free(chunks); free(comments); free(funcs); free(xrefs); free(strucs); free(struc_names);
    chunks = NULL; comments = NULL; funcs = NULL; xrefs = NULL; strucs = NULL; struc_names = NULL;
    nchunks = ncomments = nfuncs = nxrefs = nstrucs = 0;
}

static bool insert_func(ea_t start, ea_t end, uint16_t flags, const char *name);

bool open_database(const char *path)
{
    FILE *file = fopen(path, "r");
    if (file == NULL)
        return false;
    clear_database();
    char *line = NULL, *hash;
    size_t cap = 0;
    while (getline(&line, &cap, file) != -1) {
        if ((hash = strchr(line, '#')) != NULL)
            *hash = '\0';
        char *word = strtok(line, " \t\r\n");
        if (word == NULL)
            continue;
        char *arg[6] = { 0 };
        if (strcmp(word, "bytes") == 0) {
            struct chunk c = { strtoul(strtok(NULL, " \t\r\n"), NULL, 16), 0, NULL };
            while ((word = strtok(NULL, " \t\r\n")) != NULL) {
                c.flags = grow(c.flags, c.size, sizeof(uint32_t));
                c.flags[c.size++] = FF_IVL | (strtoul(word, NULL, 16) & 0xFFu);
            }
            chunks = grow(chunks, nchunks, sizeof(struct chunk));
            chunks[nchunks++] = c;
            continue;
        }
        for (int i = 0; i < 6 && (arg[i] = strtok(NULL, " \t\r\n")) != NULL; i++)
            ;
        if (strcmp(word, "func") == 0) {
            insert_func(strtoul(arg[0], NULL, 16), strtoul(arg[1], NULL, 16), 0, arg[2]);
        } else if (strcmp(word, "struc") == 0) {
            strucs = grow(strucs, nstrucs, sizeof(struc_t));
            struc_names = grow(struc_names, nstrucs, sizeof(char *));
            strucs[nstrucs] = (struc_t){ strtoul(arg[0], NULL, 16), 0, NULL, 0, strtoul(arg[1], NULL, 16) };
            struc_names[nstrucs++] = strdup(arg[2]);
        } else if (strcmp(word, "member") == 0 && nstrucs > 0) {
            struc_t *s = &strucs[nstrucs - 1];
            s->members = grow(s->members, s->memqty, sizeof(member_t));
            s->members[s->memqty++] = (member_t){ strtoul(arg[0], NULL, 16), strtoul(arg[1], NULL, 16),
                strtoul(arg[2], NULL, 16), strtoul(arg[3], NULL, 16), strtoul(arg[4], NULL, 16) };
        }
    }
    free(line);
    fclose(file);
    return true;
}

/* Byte flags */

uint32_t get_flags_ex(ea_t ea, int how)
{
    uint32_t *f = flags_at(ea);
    return f == NULL ? 0 : *f;
}

void setFlags(ea_t ea, uint32_t flags)
{
    uint32_t *f = flags_at(ea);
    if (f != NULL)
        *f = flags;
}

bool set_cmt(ea_t ea, const char *text, bool rpt)
{
    uint32_t *f = flags_at(ea);
    if (f == NULL)
        return false;
    bool other = false;
    for (int i = 0; i < ncomments; i++) {
        if (comments[i].ea != ea)
            continue;
        if (comments[i].rpt != rpt) {
            other = true;
            continue;
        }
        free(comments[i].text);
        comments[i--] = comments[--ncomments];
    }
    if (text != NULL) {
        comments = grow(comments, ncomments, sizeof(struct comment));
        comments[ncomments++] = (struct comment){ ea, rpt, strdup(text) };
    }
    *f = (text != NULL || other) ? (*f | FF_COMM) : (*f & ~FF_COMM);
    return true;
}

/* Strings */

uint32_t get_max_ascii_length(ea_t ea, int type, bool ignore)
{
    static const int prefix[] = { 0, 1, 2, 0, 4, 2, 4 };
    static const int unit[] = { 1, 1, 1, 2, 1, 2, 2 };
    uint32_t value, length = 0;
    if (type < 0 || type > 6)
        return 0;
    if (prefix[type] > 0) {
        if (!read_bytes(ea, prefix[type], &value))
            return 0;
        length = prefix[type] + value * unit[type];
        for (uint32_t i = prefix[type]; i < length; i++)
            if (!read_bytes(ea + i, 1, &value))
                return 0;
        return length;
    }
    do {
        if (!read_bytes(ea + length, unit[type], &value))
            return 0;
        length += unit[type];
    } while (value != 0);
    return length;
}

static void set_item(ea_t ea, uint32_t len, uint32_t head)
{
    for (uint32_t i = 0; i < len; i++) {
        uint32_t *f = flags_at(ea + i);
        *f = (*f & ~(MS_CLS | DT_TYPE)) | (i == 0 ? head : FF_TAIL);
    }
}

bool make_ascii_string(ea_t ea, uint32_t len, int type)
{
    uint32_t value, max = get_max_ascii_length(ea, type, false);
    if (max == 0)
        return false;
    if (len == 0)
        len = max;
    for (uint32_t i = 0; i < len; i++)
        if (!read_bytes(ea + i, 1, &value))
            return false;
    set_item(ea, len, FF_DATA | FF_ASCI);
    return true;
}

/* Code and analysis */

int create_insn(ea_t ea)
{
    uint32_t *f = flags_at(ea);
    if (f == NULL || (*f & MS_CLS) != 0)
        return 0;
    *f |= FF_CODE;
    return 1;
}

int analyze_area(ea_t start, ea_t end)
{
    for (int i = 0; i < nchunks; i++)
        for (uint32_t j = 0; j < chunks[i].size; j++)
            if (chunks[i].start + j >= start && chunks[i].start + j < end)
                create_insn(chunks[i].start + j);
    return 1;
}

bool autoWait(void)
{
    return true;
}

/* Messages and navigation */

int msg(const char *text)
{
    int count = fputs(text, stdout) < 0 ? 0 : (int)strlen(text);
    fflush(stdout);
    return count;
}

void info(const char *text)
{
    msg(text);
}

void warning(const char *text)
{
    msg(text);
}

bool jumpto(ea_t ea, int n)
{
    return flags_at(ea) != NULL;
}

/* Functions */

static int func_index(ea_t ea)
{
    for (int i = 0; i < nfuncs; i++)
        if (funcs[i].start <= ea && ea < funcs[i].end)
            return i;
    return -1;
}

static func_t *func_record(int i)
{
    if (i < 0 || i >= nfuncs)
        return NULL;
    func_t *record = malloc(sizeof(func_t));
    *record = (func_t){ funcs[i].start, funcs[i].end, funcs[i].flags };
    return record;
}

static bool insert_func(ea_t start, ea_t end, uint16_t flags, const char *name)
{
    int i = 0;
    if (start >= end)
        return false;
    while (i < nfuncs && funcs[i].end <= start)
        i++;
    if (i < nfuncs && funcs[i].start < end)
        return false;
    funcs = grow(funcs, nfuncs, sizeof(struct func));
    memmove(&funcs[i + 1], &funcs[i], (nfuncs - i) * sizeof(struct func));
    funcs[i] = (struct func){ start, end, flags, name ? strdup(name) : NULL, { NULL, NULL } };
    nfuncs++;
    return true;
}

func_t *get_func(ea_t ea)
{
    return func_record(func_index(ea));
}

func_t *getn_func(uint32_t n)
{
    return n < (uint32_t)nfuncs ? func_record((int)n) : NULL;
}

uint32_t get_func_qty(void)
{
    return nfuncs;
}

int get_func_num(ea_t ea)
{
    return func_index(ea);
}

func_t *get_prev_func(ea_t ea)
{
    int i = nfuncs - 1;
    while (i >= 0 && funcs[i].end > ea)
        i--;
    return func_record(i);
}

func_t *get_next_func(ea_t ea)
{
    int i = 0;
    while (i < nfuncs && funcs[i].start <= ea)
        i++;
    return func_record(i);
}

bool add_func(ea_t start, ea_t end)
{
    return insert_func(start, end, 0, NULL);
}

bool add_func_ex(func_t *pfn)
{
    return insert_func(pfn->start, pfn->end, pfn->flags, NULL);
}

bool del_func(ea_t ea)
{
    int i = func_index(ea);
    if (i < 0)
        return false;
    free_func(&funcs[i]);
    memmove(&funcs[i], &funcs[i + 1], (nfuncs - i - 1) * sizeof(struct func));
    nfuncs--;
    return true;
}

/* 0 when moved; 1 no function at ea, 2 the new start is not below the end, 3 it overlaps. */
int func_setstart(ea_t ea, ea_t newstart)
{
    int i = func_index(ea);
    if (i < 0)
        return 1;
    if (newstart >= funcs[i].end)
        return 2;
    if (i > 0 && funcs[i - 1].end > newstart)
        return 3;
    funcs[i].start = newstart;
    return 0;
}

bool func_setend(ea_t ea, ea_t newend)
{
    int i = func_index(ea);
    if (i < 0 || newend <= funcs[i].start || (i + 1 < nfuncs && funcs[i + 1].start < newend))
        return false;
    funcs[i].end = newend;
    return true;
}

bool update_func(func_t *pfn)
{
    int i = func_index(pfn->start);
    if (i < 0)
        return false;
    funcs[i].flags = pfn->flags;
    return true;
}

void reanalyze_function(func_t *pfn, ea_t start, ea_t end, bool analyze_parents)
{
    analyze_area(start > pfn->start ? start : pfn->start, end < pfn->end ? end : pfn->end);
}

char *get_func_name(ea_t ea, char *buf, uint32_t bufsize)
{
    int i = func_index(ea);
    if (i < 0)
        return NULL;
    if (funcs[i].name != NULL)
        snprintf(buf, bufsize, "%s", funcs[i].name);
    else
        snprintf(buf, bufsize, "sub_%X", funcs[i].start);
    return buf;
}

char *get_func_cmt(func_t *pfn, bool rpt)
{
    int i = func_index(pfn->start);
    return i < 0 ? NULL : funcs[i].cmt[rpt];
}

bool set_func_cmt(func_t *pfn, const char *cmt, bool rpt)
{
    int i = func_index(pfn->start);
    if (i < 0)
        return false;
    free(funcs[i].cmt[rpt]);
    funcs[i].cmt[rpt] = strdup(cmt);
    return true;
}

void del_func_cmt(func_t *pfn, bool rpt)
{
    int i = func_index(pfn->start);
    if (i >= 0) {
        free(funcs[i].cmt[rpt]);
        funcs[i].cmt[rpt] = NULL;
    }
}

void delete(void *p)
{
    free(p);
}

/* Cross-references */

static bool add_xref(ea_t from, ea_t to, int type, bool code)
{
    uint32_t *f = flags_at(to);
    xrefs = grow(xrefs, nxrefs, sizeof(struct xref));
    xrefs[nxrefs++] = (struct xref){ from, to, type, code };
    if (f != NULL)
        *f |= FF_REF;
    return true;
}

static int del_xref(ea_t from, ea_t to, bool code)
{
    int removed = 0, left = 0;
    for (int i = 0; i < nxrefs; i++) {
        if (xrefs[i].from == from && xrefs[i].to == to && xrefs[i].code == code) {
            xrefs[i--] = xrefs[--nxrefs];
            removed = 1;
        }
    }
    for (int i = 0; i < nxrefs; i++)
        left |= xrefs[i].to == to;
    uint32_t *f = flags_at(to);
    if (f != NULL && !left)
        *f &= ~FF_REF;
    return removed;
}

/* The lowest address above 'after' (or from 'after' on, for a first walk) at the other end of
   a reference from (to == false) or to (to == true) ea; BADADDR when there is none. */
static ea_t walk(ea_t ea, ea_t after, bool first, bool code, bool to)
{
    ea_t best = BADADDR;
    if (!first && after == BADADDR)
        return BADADDR;
    for (int i = 0; i < nxrefs; i++) {
        ea_t here = to ? xrefs[i].to : xrefs[i].from;
        ea_t there = to ? xrefs[i].from : xrefs[i].to;
        if (xrefs[i].code == code && here == ea && there < best && (first || there > after))
            best = there;
    }
    return best;
}

bool add_cref(ea_t from, ea_t to, int type) { return add_xref(from, to, type, true); }
int del_cref(ea_t from, ea_t to, bool expand) { return del_xref(from, to, true); }
bool add_dref(ea_t from, ea_t to, int type) { return add_xref(from, to, type, false); }
void del_dref(ea_t from, ea_t to) { del_xref(from, to, false); }
ea_t get_first_cref_from(ea_t ea) { return walk(ea, 0, true, true, false); }
ea_t get_next_cref_from(ea_t ea, ea_t current) { return walk(ea, current, false, true, false); }
ea_t get_first_cref_to(ea_t ea) { return walk(ea, 0, true, true, true); }
ea_t get_next_cref_to(ea_t ea, ea_t current) { return walk(ea, current, false, true, true); }
ea_t get_first_dref_from(ea_t ea) { return walk(ea, 0, true, false, false); }
ea_t get_next_dref_from(ea_t ea, ea_t current) { return walk(ea, current, false, false, false); }
ea_t get_first_dref_to(ea_t ea) { return walk(ea, 0, true, false, true); }
ea_t get_next_dref_to(ea_t ea, ea_t current) { return walk(ea, current, false, false, true); }

/* Structures */

static int struc_index(uint32_t id)
{
    for (int i = 0; i < nstrucs; i++)
        if (strucs[i].id == id)
            return i;
    return -1;
}

struc_t *get_struc(uint32_t id)
{
    int i = struc_index(id);
    return i < 0 ? NULL : &strucs[i];
}

uint32_t get_struc_qty(void)
{
    return nstrucs;
}

uint32_t get_first_struc_idx(void)
{
    return nstrucs > 0 ? 0 : BADADDR;
}

uint32_t get_last_struc_idx(void)
{
    return nstrucs > 0 ? (uint32_t)nstrucs - 1 : BADADDR;
}

uint32_t get_next_struc_idx(uint32_t idx)
{
    return nstrucs > 0 && idx < (uint32_t)nstrucs - 1 ? idx + 1 : BADADDR;
}

uint32_t get_struc_idx(uint32_t id)
{
    int i = struc_index(id);
    return i < 0 ? BADADDR : (uint32_t)i;
}

uint32_t get_struc_by_idx(uint32_t idx)
{
    return idx < (uint32_t)nstrucs ? strucs[idx].id : BADADDR;
}

uint32_t get_struc_id(const char *name)
{
    for (int i = 0; name != NULL && i < nstrucs; i++)
        if (strcmp(struc_names[i], name) == 0)
            return strucs[i].id;
    return BADADDR;
}

/* Instruction operands */

uint32_t get_operand_immvals(ea_t ea, int n, uint32_t *v)
{
    static const int size[] = { 1, 2, 4 };
    uint32_t *f = flags_at(ea);
    if ((n != 0 && n != -1) || f == NULL || (*f & MS_CLS) != FF_DATA || (*f & DT_TYPE) >> 28 > 2)
        return 0;
    return read_bytes(ea, size[*f >> 28], v) ? 1 : 0;
}
