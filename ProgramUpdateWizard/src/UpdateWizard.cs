/*
 * Declares the enums shared by the update wizard (run mode, button indices, page kinds, driver
 * state and the ordered page list) plus a parameterless delegate type.
 */
using System.Windows.Forms;

namespace ProgramUpdateWizard
{
    public enum Mode
    {
        SimNewB,
        /// <summary>
        /// SimNewB implicitly takes 0, so the explicit 1 here does not clash with it.
        /// </summary>
        ALS = 1
    };

    public enum Buttons
    {
        Next = 0,
        Back = 1,
        Finish = 2
    };

    public enum PageTypes
    {
        standard = 0,
        progress = 1
    };

    public enum driverState
    {
        motusb = 0,
        hid = 1
    };

    public enum WizardPages
    {
        Welcome = 0,
        ConnectMotusbDevices = 1,
        MotusbConnectionFail = 2,
        MotusbUpdateError = 3,
        HidConnectionFail = 4,
        RestartCU = 5,
        ConnectHidDevices = 6,
        UpdateOptionsSelection = 7,
        UpdateMotusbProgress = 8,
        UpdateHidProgress = 9,
        UpdateFinish = 10

    }

    public delegate void Del(); 
}
