/* Stand-in for QuickBooks' native FeaturesBridge.DLL: the five functions QBProActiveView calls.
   Whoever plays QuickBooks sets its answers through environment variables; what QuickBooks would
   record or show is printed as a line to standard output. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* QB_ALERT_CONFIG_PATH, or null when unset. The marshaller frees the malloc'ed copy. */
char *GetAlertConfigPath(void)
{
    const char *path = getenv("QB_ALERT_CONFIG_PATH");
    return path == NULL ? NULL : strdup(path);
}

/* QB_IDP_ENABLED: 1 is true. */
int IsIDPEnabled(void)
{
    const char *enabled = getenv("QB_IDP_ENABLED");
    return enabled != NULL && strcmp(enabled, "1") == 0;
}

/* QB_BACKUP_STATE, or -1 (BUS_Unknown) when unset. */
int GetBackupState(void)
{
    const char *state = getenv("QB_BACKUP_STATE");
    return state == NULL ? -1 : atoi(state);
}

void LogQbProActive_TrackEvent(const char *alertEventName)
{
    printf("LogQbProActive_TrackEvent(%s)\n", alertEventName);
    fflush(stdout);
}

void NotifyMaintenanceAlertsChanged(int alertsCount, int isThereAnyUrgentAlert)
{
    printf("NotifyMaintenanceAlertsChanged(%d, %s)\n", alertsCount, isThereAnyUrgentAlert ? "true" : "false");
    fflush(stdout);
}
