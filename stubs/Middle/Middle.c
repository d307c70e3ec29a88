/* Stand-in for the native component core's bridge library (Middle.dll): Call goes to the handler the host registers. */
#include <stddef.h>

typedef int (*CallHandler)(const char *dest, const char *src, const char *type, const char *func, void *param, int async);

static CallHandler volatile g_handler = NULL;

/* CORE_CALL_ERR_CORE_NULL: no core behind the bridge */
#define ERR_CORE_NULL (-104)

void SetCallHandler(CallHandler handler)
{
	g_handler = handler;
}

int Call(const char *dest, const char *src, const char *type, const char *func, void *param, int async)
{
	CallHandler handler = g_handler;
	if (handler == NULL)
		return ERR_CORE_NULL;
	return handler(dest, src, type, func, param, async);
}
