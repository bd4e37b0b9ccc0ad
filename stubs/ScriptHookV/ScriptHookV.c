// Stand-in for ScriptHookV.dll's native invoker: keeps the pushed arguments, hands each call to the game world's
// handler (registered by the game stand-in), returns its result slots, and holds the script globals block.
#include <stdint.h>
#include <string.h>

typedef void (*shv_handler)(uint64_t hash, uint64_t *args, int count, uint64_t *results);

#define MAX_ARGS 64
#define RESULTS 32
#define GLOBALS (1 << 22)

static shv_handler handler;
// Per thread, as each script thread calls init, push and call in turn.
static __thread uint64_t hash, args[MAX_ARGS], results[RESULTS];
static __thread int count;
static uint64_t globals[GLOBALS];

void shv_set_handler(shv_handler h) { handler = h; }

void shv_native_init(uint64_t h) { hash = h; count = 0; }

void shv_native_push64(uint64_t value) { if (count < MAX_ARGS) args[count++] = value; }

uint64_t *shv_native_call(void)
{
    memset(results, 0, sizeof results);
    if (handler) handler(hash, args, count, results);
    return results;
}

uint64_t *shv_get_global_ptr(int index) { return index >= 0 && index < GLOBALS ? &globals[index] : 0; }
