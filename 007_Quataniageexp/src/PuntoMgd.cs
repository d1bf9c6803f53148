using System.Runtime.InteropServices;

//IMPORTANTE
//Affinchè le strutture siano compatibili tra Libreria non managed e librerie managed
//bisogna fare attenzione agli allineamenti delle variabili delle struct
//verificare : direttive apposite all'interno delle struct, Platform Target dell'applicativo che utilizza la dll (tipo processore)

namespace Quatania.ge_exp {

    /// <summary>
    /// Field order and types must match the unmanaged struct exactly; reordering fields breaks
    /// marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PuntoMgd {
        public double val_1_X;
        public double val_2_Y;
        public double val_3_Z;
        /// <summary>
        /// LPWStr fields marshal as pointers, so struct size differs between 32- and 64-bit
        /// targets.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string layer;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string desc;
        [MarshalAs(UnmanagedType.U4)]
        public int color_blue;
        [MarshalAs(UnmanagedType.U4)]
        public int color_green;
        [MarshalAs(UnmanagedType.U4)]
        public int color_red;
        [MarshalAs(UnmanagedType.U4)]
        public int color_transparency;
        public int nVertPoly;
    }

    /// <summary>
    /// Three doubles only: 24 bytes on every platform target.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PtMgd {

        [MarshalAs(UnmanagedType.R8)]
        public double val_X;
        [MarshalAs(UnmanagedType.R8)]
        public double val_Y;
        [MarshalAs(UnmanagedType.R8)]
        public double val_Z;

    }
}
