/* Stand-in for Windows' Personalize.dll, which EyePro calls to switch night mode.
 * There is no screen filter here: it prints what it is asked. */
#include <stdbool.h>
#include <stdio.h>

void SetNightMode(bool enable, float value)
{
    printf("night mode %s (%.2f)\n", enable ? "on" : "off", value);
    fflush(stdout);
}
