/*
 * Defines the struct that StepperSettings.To_Cav_USAGE fills, with sequential layout so the fields
 * stay in their declared order in memory when the struct is marshaled.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]

public unsafe struct CAV_USAGE
{
    /// <remarks>
    /// U4 -> System.UInt32
    /// </remarks>
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int at;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int npts;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int thl;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int styp;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int fs;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int nrep;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int wd;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int nCav;
    [MarshalAsAttribute(UnmanagedType.U4)]
    public int ths;
    /// <summary>
    /// A fixed buffer of eight ints stored inline in the struct, which is why the type is unsafe;
    /// only indexes 0 to 7 are valid.
    /// </summary>
    public fixed int position[8];
    [MarshalAsAttribute(UnmanagedType.R8)]
    public double dc;
    public double mp;
    public string mp_trans;

}
