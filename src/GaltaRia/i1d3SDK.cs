using System;
using System.Runtime.InteropServices;

namespace GaltaRia {
    class i1d3SDK {
        // The following ENUM specifies the results of calls to the i1d3 SDK
        public enum i1d3Status_t : int {
            //	/* General Errors */
            i1d3Success = 0,
            i1d3Err = -100,
            i1d3ErrInvalidDevicePtr = -101,
            i1d3ErrNoDeviceFound = -102,
            //	/* Device Errors: -500 ... */
            i1d3ErrFunctionNotAvailable = -504,
            i1d3ErrLockedCalibrator = -505,
            i1d3ErrCalibratorAlreadyOpen = -508,
            i1d3ErrCalibratorNotOpen = -509,
            i1d3ErrTransactionError = -510,
            i1d3ErrWrongDiffuserPosition = -512,
            i1d3ErrIncorrectChecksum = -513,
            i1d3ErrInvalidParameter = -517,
            i1d3ErrCalibratorError = -519,
            i1d3ErrObsoleteFirmware = -520,
            i1d3ErrCouldNotEnterBLMode = -521,
            i1d3ErrUSBTimeout = -522,
            i1d3ErrUSBCommError = -523,
            i1d3ErrEEPROMWriteProtected = -524,
            //	/* Hardware errors */
            i1d3ErrHW_Locked = 				0x10,  // 16
            i1d3ErrHW_I2CLowClock = 		0x50,  // 80
            i1d3ErrHW_NACKReceived = 		0x51,  // 81
            i1d3ErrHW_EEAddressInvalid = 	0x60,  // 96
            i1d3ErrHW_InvalidCommand = 		0x80,  // 128
            i1d3ErrHW_WrongDiffuserPosition = 0x81 // 129
        }

        // The following ENUM specifies the measurement modes to feed into
        // the i1d3Measure()
        public enum i1d3MeasMode_t
        {
            i1d3MeasModeCRT   = 0,		// int32_t 0x00000000	0	i1d3MeasModeCRT and i1d3MeasModeLCD behave differently
            i1d3MeasModeLCD   = 1,		// int32_t 0x00000001	1	Measurement Mode LCD
            i1d3MeasModeBurst = 7,		// int32_t 0x00000007	7	Project legacy name. Retained for exp purposes. Please DO NOT use this definition.
            i1d3MeasModeAIO = 8
        }

        public enum i1d3LumUnits_t {
            i1d3LumUnitsFootLts	= 0,	// int32_t 0x00000000	0	Display ft-cd for luminance
            i1d3LumUnitsNits	= 1		// int32_t 0x00000001	1	Display nits for luminance
        }

        /// <summary>
        /// Filled by reference from the Measure calls. The layout must stay four doubles in this
        /// order.
        /// </summary>
        public struct i1d3Yxy_t
        {
            public double Y;
            public double x;
            public double y;
            public double z;
        };

        

        public struct i1d3XYZ_t {
            public double X;
            public double Y;
	        public double Z;
        }

        public const Int32 MAX_I1D3CALIBRATION_ENTRIES = 64;

        public enum i1d3CALIBRATION_SOURCE : int
        {
            CS_FACTORY			,
            CS_GENERIC_CMF,         /// A generic Colour Matching Function. Generally used to measure emissive displays
	        CS_CUSTOM_CMF,          /// A custom Colour Matching Function that has been created externally. Note - this is not a generic function, but one targeted at a specific display.
	        CS_GENERIC_DISPLAY,	    /// A generic display calibration, generic to the class of display defined by the instrument spectral sensitivity. This will provide accurate luminance and colour measurements for a well specified class of display.
	        CS_USER_SUPPLIED		/// One of the user defined calibrations, calibrated directly by the user. This will incorporate the displays spectral sensitivity in addition to the above
        };

        /// <summary>
        /// Explicit offsets reproduce a native union: 8 bytes of padding come first, then the
        /// source enum at offset 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct union1{
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            [FieldOffset(0)]
            public byte[] padding1;  
            [FieldOffset(8)]
            private i1d3CALIBRATION_SOURCE calSource;
        };

        /// <summary>
        /// The 64-bit time sits at offset 0 and is followed by 8 bytes of padding, so the managed
        /// size matches the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct union2{
            [FieldOffset(0)]
            private Int64 calTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            [FieldOffset(8)]
            public byte[] padding2;
        }
        /// <summary>
        /// Field order and the ByValArray sizes must match the native struct exactly, or data after
        /// the first wrong field will be misread.
        /// </summary>
        public struct i1d3CALIBRATION_ENTRY  {
            private union1 union1_1;
            private union2 union2_1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] 
            private char[] fileName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] 
            private char[] displayName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] 
            private char[] displayMfg;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] 
            private char[] displayModel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] 
            private char[] key;
            private Int16 edrDisplayType;
        };

        public struct i1d3CALIBRATION_LIST
        {
            /// <summary>
            /// Always marshalled as exactly MAX_I1D3CALIBRATION_ENTRIES entries, whatever number is
            /// in use.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_I1D3CALIBRATION_ENTRIES)]
            private i1d3CALIBRATION_ENTRY[] Cals;

        };

        [StructLayout(LayoutKind.Sequential)]
        private struct i1d3Handle {
            public IntPtr handle;
        }

        /// <summary>
        /// Starts at -1, which is not i1d3Success, so nothing reads as a success before the first
        /// SDK call.
        /// </summary>
        public static int i1d3_SDK_status = -1;
        /// <summary>
        /// Stays IntPtr.Zero until i1d3GetDeviceHandle fills it in. All measure and open calls pass
        /// this shared handle.
        /// </summary>
        public static IntPtr i1d3Handle_Lighting = IntPtr.Zero;

        /// <summary>
        /// All imports use Cdecl. A wrong calling convention would unbalance the stack on return.
        /// </summary>
        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3Initialize();

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3GetDeviceHandle(UInt32 whichDevice, ref IntPtr devHndl);
        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool i1d3Destroy();
        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint i1d3GetNumberOfDevices();

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3GetSerialNumber(IntPtr devHndl, System.Text.StringBuilder SN);

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3DeviceOpen(IntPtr devHndl);

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3OverrideDeviceDefaults(uint VID, uint PID, byte[] productkey);

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3ReadDiffuserPosition(IntPtr devHndl, ref byte ucDiffPos);

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3SetMeasurementMode(IntPtr devHndl /* i1d3Device_t hDevice */, uint i1d3MeasMode);

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3Measure(
				IntPtr devHndl  /**< Device handle, from \ref i1d3GetDeviceHandle */, 
				uint i1d3LumUnits,  //!< Return information in nits or ft-L
				uint i1d3MeasMode,
				ref i1d3Yxy_t dYxyMeas
				);
        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3MeasureXYZ(
				IntPtr devHndl,  //! Device handle, from \ref i1d3GetDevice
				ref i1d3XYZ_t dXYZmeas //! [out] Return data as a double
				);

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3MeasureYxy(
	            IntPtr devHndl,  //! [in] Device Handle, from \ref i1d3GetDevice()
        	    ref i1d3Yxy_t dYxy //! [out] Return data as a double
        	    );

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3GetCalibration (
	            IntPtr /* Handle*/ devHndl,  //! [in] Device Handle, from \ref i1d3GetDevice()
                out i1d3CALIBRATION_ENTRY[] cal
        	    );

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3SetCalibrationFromFile (
		        IntPtr /* Handle */ devHndl,
		        byte[] EDRFileName // const char*
		    );

        [DllImport("i1d3SDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int i1d3MeasureAmbient(
				IntPtr devHndl,  //!< Device handle, from \ref i1d3GetDeviceHandle
				ref i1d3Yxy_t dYxy //! [out] Return data as a double
				);

        /// <summary>
        /// Start-up order matters: the SDK must be initialised before a handle can be fetched, and
        /// the device is opened and its diffuser position read only when fetching the handle
        /// succeeded. Each step overwrites i1d3_SDK_status, so afterwards it holds only the result
        /// of the last call made.
        /// </summary>
        public static void Alririo_i1d3_Initial() {
                if (i1d3_Initialize()) {
                    if (i1d3_GetDeviceHandle()) {
                        i1d3_DeviceOpen();
                        i1d3_ReadDiffuserPosition();
                    }
                }
        }

        /// <summary>
        /// Opens the device held in i1d3Handle_Lighting. If the first open returns a non-zero
        /// status, device defaults are overridden and the open is tried exactly once more.
        /// i1d3_SDK_status then reflects only that second open, not the override call.
        /// </summary>
        public static void i1d3_DeviceOpen() {
            i1d3_SDK_status = i1d3DeviceOpen(i1d3Handle_Lighting);
            if (i1d3_SDK_status != 0) {
                byte[] ProductKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                i1d3_SDK_status = i1d3OverrideDeviceDefaults(0, 0, ProductKey);
                i1d3_SDK_status = i1d3DeviceOpen(i1d3Handle_Lighting);
            }
        }

        /// <summary>
        /// Always asks for device index 0, so only the first attached instrument is used. The
        /// handle is written into i1d3Handle_Lighting even when the call fails, so check the return
        /// value before using it.
        /// </summary>
        public static bool i1d3_GetDeviceHandle() {
            i1d3_SDK_status = i1d3GetDeviceHandle(0, ref i1d3Handle_Lighting);
            if (i1d3_SDK_status == 0) return true;
            return false;
        }

        /// <summary>
        /// The device count is fetched but not kept or returned.
        /// </summary>
        public static void i1d3_GetNumberOfDevices() {
            i1d3GetNumberOfDevices();
        }

        /// <summary>
        /// Returns true only when the SDK reports i1d3Success (0). Any negative error code or
        /// hardware code gives false.
        /// </summary>
        public static bool i1d3_Initialize() {
            i1d3_SDK_status = i1d3Initialize();
            if (i1d3_SDK_status == 0) return true;
            return false;
        }

        /// <summary>
        /// The SDK writes the position into the local byte, which is dropped on return. Only the
        /// status is kept.
        /// </summary>
        public static void i1d3_ReadDiffuserPosition() {
            byte ucDiffPos = 0;
            i1d3_SDK_status = i1d3ReadDiffuserPosition(i1d3Handle_Lighting, ref ucDiffPos);
        }

    }
}
