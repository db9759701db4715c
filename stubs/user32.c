/* Stand-in for Windows' user32.dll off Windows: MessageBox writes its caption and text to stderr. */
#include <stdio.h>

unsigned int MessageBox(void *window, const char *text, const char *caption, unsigned int type) {
    fprintf(stderr, "%s: %s\n", caption, text);
    return 1;
}
