using System;

namespace LordaTia
{
    /// <summary>
    /// This class defines all LordaTia library error codes
    /// </summary>
    public static class BELVITORErrorCodes
    {
        #region Error Code Definition
        /// <summary>
        /// Codes are zero or negative, matching the negated native statuses that the board wrappers
        /// return.
        /// </summary>
        public const int ERROR_NONE = 0;
		/// <summary>
		///  Hw device not found
		/// </summary>
		public const int ERROR_DEVICE_NOT_FOUND = -1;
		/// <summary>
		///  Hw device not opened
		/// </summary>
		public const int ERROR_DEVICE_NOT_OPENED = -2;
		/// <summary>
		///  Hw device already opened
		/// </summary>
		public const int ERROR_ALREADY_OPENED = -3;
		/// <summary>
		///  Hw device already closed
		/// </summary>
		public const int ERROR_ALREADY_CLOSED = -4;
		/// <summary>
		///  Error on sending command
		/// </summary>
		public const int ERROR_ON_SEND_COMMAND = -5;
		/// <summary>
		///  Error on sending data
		/// </summary>
		public const int ERROR_ON_SEND_DATA = -6;
		/// <summary>
		///  Error on receiving data
		/// </summary>
		public const int ERROR_ON_RECEIVE_DATA = -7;
		/// <summary>
		///  Error on getting board status
		/// </summary>
        public const int ERROR_ON_GET_STATUS = -8;
		/// <summary>
		///  Error on buffer size
		/// </summary>
		public const int ERROR_BUFFER_SIZE = -9;
		/// <summary>
		///  Error on reading size
		/// </summary>
		public const int ERROR_ON_READING_SIZE = -10;
		/// <summary>
		///  Error on writing size
		/// </summary>
		public const int ERROR_ON_WRITING_SIZE = -11;
		/// <summary>
		///  Error on invalid pointer
		/// </summary>
		public const int ERROR_INVALID_POINTER = -12;
		/// <summary>
		///  Error on invalid frame
		/// </summary>
		public const int ERROR_INVALID_FRAME = -13;
		/// <summary>
		///  Error on invalid frame tag
		/// </summary>
		public const int ERROR_INVALID_FRAME_TAG = -14;
		/// <summary>
		///  Error on data direction
		/// </summary>
		public const int ERROR_ON_DATA_DIRECTION = -15;
		/// <summary>
		///  Error on response status message got fail
		/// </summary>
		public const int ERROR_STATUS_FAIL = -16;
		/// <summary>
		///  Error on response status message got fail for the desired synchronized command
		/// </summary>
		public const int ERROR_STATUS_FAIL_SYNCH = -17;
		/// <summary>
		///  Error on response status message got fail for not interpreted error
		/// </summary>
		public const int ERROR_STATUS_FAIL_UNKNOWN = -18;
		/// <summary>
		///  Error on invalid data residue length communication
		/// </summary>

		public const int ERROR_DATARESIDUE_LENGTH =  -19; 

		/// <summary>
		///  Error on protocol layer
		/// </summary>
		public const int ERROR_ON_PROTOCOL_LAYER = -20;
        /// <summary>
        /// Error on invalid byte number
        /// </summary>
        public const int ERROR_INVALID_NUMBYTES =  -21; 

       /// <summary>
       /// Error on invalid device handle
       /// </summary>
        public const int ERROR_INVALID_DEV_HANDLE = -22;

       /// <summary>
       /// Device not enumerated
       /// </summary>
        public const int ERROR_NOT_ENUMERATED = -23;

		/// <summary>
		/// Generic Error
		/// </summary>
		public const int ERROR_GENERIC = -255;

        #endregion

        /// <summary>
        /// Retrieve a string for the respective error code
        /// </summary>
        public static string ErrorMsg(int error)
        {
            // Any code without a case, including positive values, maps to "Generic error", the
            // same text as ERROR_GENERIC.
            switch (error)
            {
				case ERROR_GENERIC:
					return "Generic error";
				case ERROR_NONE:
                    return "No Error";
                case ERROR_DEVICE_NOT_FOUND:
                    return "Device not found";

                case ERROR_DEVICE_NOT_OPENED:
                    return "Device not opened";

                case ERROR_ALREADY_OPENED:
                    return "Device already opened";

                case ERROR_ALREADY_CLOSED:
                    return "Device already closed";

                case ERROR_ON_SEND_COMMAND:
                    return "Error on send command";

                case ERROR_ON_SEND_DATA:
                    return "Error on send data";

                case ERROR_ON_RECEIVE_DATA:
                    return "Error on receive data";

                case ERROR_ON_GET_STATUS:
                    return "Error on get status";

                case ERROR_BUFFER_SIZE:
                    return "Buffer size error";

                case ERROR_ON_READING_SIZE:
                    return "Error on reading size";

                case ERROR_ON_WRITING_SIZE:
                    return "Error on writing size";

                case ERROR_INVALID_POINTER:
                    return "Invalid pointer";

                case ERROR_INVALID_FRAME:
                    return "Invalid frame";

                case ERROR_INVALID_FRAME_TAG:
                    return "Invalid frame tag";

                case ERROR_ON_DATA_DIRECTION:
                    return "Error on data direction";
					
			   case ERROR_STATUS_FAIL:
                    return "Status: Fail";

                case ERROR_STATUS_FAIL_SYNCH:
                    return "Status: Fail synchronization";

                case ERROR_STATUS_FAIL_UNKNOWN:
                    return "Status: Fail unknown";

                case ERROR_DATARESIDUE_LENGTH:
                    return "Error on data residue length";

                case ERROR_ON_PROTOCOL_LAYER:
                    return "Error on protocol layer";

                case ERROR_INVALID_NUMBYTES:
                    return "Invalid byte number";

                case ERROR_INVALID_DEV_HANDLE:
                    return "Invalid device handle";

                case ERROR_NOT_ENUMERATED:
                    return "Device not enumerated";

                default:
					return "Generic error";
            }
        }

    }
}
