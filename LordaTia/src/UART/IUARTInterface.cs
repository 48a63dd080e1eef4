using System;

namespace LordaTia.UART
{
    /// <summary>
    /// EIGHT is 0 and NINE is implicitly 1, matching the 8 or 9 data bits of WriteUARTSettings.
    /// </summary>
    public enum UARTnbit { EIGHT = 0, NINE };
    /// <summary>
    /// Numbering starts at 1, so EVEN=1, ODD=2, NONE=3, MARK=4 and SPACE=5. default(UARTParity) is
    /// 0, which is not a named member.
    /// </summary>
    public enum UARTParity { EVEN = 1, ODD ,NONE,MARK,SPACE};
    public enum UARTStopBits { ONE = 0, TWO };
    /// <summary>
    /// Numbering starts at 1 (HARDWARE=1, HW_CTS=2, HW_RTS=3, NONE=4), so a default value of 0
    /// matches no member.
    /// </summary>
    public enum UARTFlowControl { HARDWARE = 1, HW_CTS ,HW_RTS, NONE};

    /// <summary>
    /// Follows the same convention as the I2C contract: 0 means success and a negative value means
    /// an error. The read and write methods take an address prefix of nByteAddr bytes followed by
    /// nByteData bytes of data.
    /// </summary>
    public interface IUARTInterface
    {
        /// <summary>
        /// Initializes UART Communication
        /// </summary>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int InitUART();

        /// <summary>
        /// Reads UART Status
        /// </summary>
        /// <param name="status">UART Status bits</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int ReadUARTStatus(out byte status);

        /// <summary>
        /// Writes UART settings
        /// </summary>
        /// <param name="BaudRate">UART Speed: Set to 9600,19200,38400,57600,115200 bps.</param>
        /// <param name="databits">Selects if UART frame uses 8 or 9 data bits.</param>
        /// <param name="parity">Selects if UART parity will be none, even, odd or mark (eg always 1) </param>
        /// <param name="stopbits">Selects if UART frame uses 1 or 2 stop bits</param>
        /// <param name="flowcontrol">Selects if UART will have flow control and if will be hardware or software flow control.</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int WriteUARTSettings(int BaudRate, UARTnbit databits, UARTParity parity, UARTStopBits stopbits, UARTFlowControl flowcontrol);
        
        /// <summary>
        /// Writes to UART
        /// </summary>
        /// <param name="Addr">Memory address (of UART device)</param>
        /// <param name="nByteAddr">Number of bytes  in the Memory address (of UART device)</param>
        /// <param name="bData">Data array to be sent to UART device</param>
        /// <param name="nByteData">Number of bytes to be sent to the UART device</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int WriteUART(byte[] Addr, int nByteAddr, byte[] bData, int nByteData);

        /// <summary>
        /// Reads from UART
        /// </summary>
         /// <param name="bAddr">Memory address (of UART device)</param>
        /// <param name="nByteAddr">Number of bytes  in the Memory address (of UART device)</param>
        /// <param name="bData">Data array to be read from UART device</param>
        /// <param name="nByteData">Number of bytes to be read from the UART device</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int ReadUART(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData);
    }
}
