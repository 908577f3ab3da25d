/* Stand-in for the phone's system libraries aygshell.dll and coredll.dll, which exist only on
   Windows Mobile. Built twice, as libaygshell.so and libcoredll.so; there is no soft input panel
   here, so both calls do nothing. */
#include <stddef.h>

int SHInitExtraControls(void)
{
    return 1;
}

void *CreateWindowEx(unsigned int exStyle, const void *className, const void *windowName,
                     unsigned int style, int x, int y, int width, int height, void *parent,
                     void *menu, void *instance, void *param)
{
    return NULL;
}
