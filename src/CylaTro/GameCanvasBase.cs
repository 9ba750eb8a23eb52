namespace CylaTro {
	/// <summary>
	/// Scale factors are static, so every canvas shares the last values set.
	/// </summary>
	public abstract class GameCanvasBase {
        // xConversion is the number of pixels that constitute a canvas unit on the x axis
        static double xConversion = 1;
        public static double XConversion {
            get {
                return xConversion;
            }
            set {
                xConversion = value;
            }
        }

        // yConversion is the number of pixels that constitute a canvas unit
        static double yConversion = 1;
        public static double YConversion {
            get {
                return yConversion;
            }
            set {
                yConversion = value;
            }
        }

		static int deviceScreenWidth;
		static int deviceScreenHeight;

		public GameCanvasBase(double modelSystemWidth, double modelSystemHeight, 
            int theDeviceScreenWidth, int theDeviceScreenHeight) {
            SetDeviceDetails(modelSystemWidth, modelSystemHeight, theDeviceScreenWidth, theDeviceScreenHeight);
		}
		
		public void SetDeviceDetails(double modelSystemWidth, double modelSystemHeight,
            int theDeviceScreenWidth, int theDeviceScreenHeight) {
			deviceScreenHeight = theDeviceScreenHeight;
			deviceScreenWidth = theDeviceScreenWidth;

            // xConversion is the number of pixels on the device screen per model unit of length
            // yConversion is the number of pixels on the device screen per model unit of length
            XConversion = deviceScreenWidth / modelSystemWidth;
            YConversion = deviceScreenHeight / modelSystemHeight;
		}

        /// <summary>
        /// Uses only the x scale, so lengths come out unequal on screens whose aspect ratio differs
        /// from the model's.
        /// </summary>
        public static double ConvertLengthX(double lengthToConvert)
        {
            return (lengthToConvert * xConversion);
        }

        public static double ConvertLengthY(double lengthToConvert) {
            return (lengthToConvert * yConversion);
        }
	}
}
