/*
 * Stand-in for the device maker's native USB library ER10XConnect.dll and the ER-10X calibrator
 * behind it, neither of which can be had here. Built as libER10XConnect.so, which Mono loads for
 * DllImport("ER10XConnect.dll"). It exports only the functions the ER10XConnect wrapper calls.
 *
 * The simulated calibrator is read from the environment at each call:
 *   ER10X_ATTACHED  devices attached (default 1)
 *   ER10X_MAX_STEP  highest reachable step (default 4000)
 *   ER10X_STEP      current step (default 0)
 * Lengths follow from steps: MM_PER_STEP mm a step, inches = mm / 25.4, and cc the volume of a
 * bore of BORE_DIAMETER_MM over that length.
 */
#include <stdint.h>
#include <stdlib.h>

/* Codes as ER10XError names them. */
#define ER10X_ERR_OK 0
#define ER10X_ERR_SELECTED_DEVICE_NOT_FOUND -1
#define ER10X_ERR_UNABLE_TO_CONNECT -5
#define ER10X_ERR_NO_CONNECTION -20
#define ER10X_ERR_ALLOC_ERROR -999

#define MM_PER_STEP 0.01
#define BORE_DIAMETER_MM 8.0
#define PI 3.14159265358979323846

typedef struct {
    int index;     /* selected device, -1 for none */
    int connected;
} er10x_handle;

static int env_int(const char *name, int fallback)
{
    const char *value = getenv(name);
    return value && *value ? atoi(value) : fallback;
}

static void lengths(int step, double *mm, double *in, double *cc)
{
    double radius = BORE_DIAMETER_MM / 2;
    *mm = step * MM_PER_STEP;
    *in = *mm / 25.4;
    *cc = PI * radius * radius * *mm / 1000.0;
}

int er10x_get_num_attached(void)
{
    return env_int("ER10X_ATTACHED", 1);
}

int er10x_open(er10x_handle **handle)
{
    *handle = malloc(sizeof **handle);
    if (!*handle)
        return ER10X_ERR_ALLOC_ERROR;
    (*handle)->index = -1;
    (*handle)->connected = 0;
    return ER10X_ERR_OK;
}

int er10x_close(er10x_handle **handle)
{
    free(*handle);
    *handle = NULL;
    return ER10X_ERR_OK;
}

int er10x_select_index(er10x_handle *handle, int index)
{
    if (index < 0 || index >= er10x_get_num_attached())
        return ER10X_ERR_SELECTED_DEVICE_NOT_FOUND;
    handle->index = index;
    return ER10X_ERR_OK;
}

int er10x_connect(er10x_handle *handle)
{
    if (handle->index < 0)
        return ER10X_ERR_UNABLE_TO_CONNECT;
    handle->connected = 1;
    return ER10X_ERR_OK;
}

int er10x_disconnect(er10x_handle *handle)
{
    handle->connected = 0;
    return ER10X_ERR_OK;
}

int er10x_get_calibrator_bounds(er10x_handle *handle, double *lowerMm, double *upperMm, double *lowerIn,
                                double *upperIn, double *lowerCc, double *upperCc, uint16_t *maxStep)
{
    if (!handle->connected)
        return ER10X_ERR_NO_CONNECTION;
    *maxStep = (uint16_t)env_int("ER10X_MAX_STEP", 4000);
    lengths(0, lowerMm, lowerIn, lowerCc);
    lengths(*maxStep, upperMm, upperIn, upperCc);
    return ER10X_ERR_OK;
}

/* A C# bool passed by ref marshals as a 4-byte int. */
int er10x_get_system_status(er10x_handle *handle, int32_t *isTuneSet, double *calibratorLengthMm,
                            double *calibratorLengthIn, double *calibratorLengthCc, int32_t *stepsFromHome,
                            uint8_t *stepperState, int32_t *isStepperEnabled,
                            uint8_t *calibratorCommandProcessing, uint8_t *systemCommandProcessing)
{
    if (!handle->connected)
        return ER10X_ERR_NO_CONNECTION;
    *stepsFromHome = env_int("ER10X_STEP", 0);
    lengths(*stepsFromHome, calibratorLengthMm, calibratorLengthIn, calibratorLengthCc);
    *isTuneSet = 1;
    *stepperState = 0;                /* STOPPED */
    *isStepperEnabled = 1;
    *calibratorCommandProcessing = 0; /* CALIBRATOR_PROC_NONE */
    *systemCommandProcessing = 0;     /* NO_COMMAND */
    return ER10X_ERR_OK;
}
