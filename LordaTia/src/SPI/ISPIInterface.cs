using System;

namespace LordaTia.SPI {
    public delegate void SlaveAddedEventHandler(object sender, SlaveAddedEventArgs arg);
    public delegate void PackEventHandler(object sender, PackEventArgs pe);
    /// <summary>
    /// Each value is the divider applied to PCLK1, and the names give the resulting bit rate. For
    /// example, BR_9MHz = 4 gives PCLK1/4, which means the names assume a PCLK1 of 36 MHz. The
    /// names are rounded: 36 MHz / 8 = 4.5 MHz and 36 MHz / 64 = 562.5 kHz.
    /// </summary>
    public enum BRPrescaler
    {
        /// <summary>
        /// 18MHz PCLK1 
        /// </summary>
        BR_18MHz = 2,//BR = PCLK1/2
        BR_9MHz = 4,//BR = PCLK1/4
        BR_4MHz = 8,//BR = PCLK1/8
        BR_2MHz = 16,//BR = PCLK1/16
        BR_1MHz = 32,//BR = PCLK1/32
        BR_560kHz = 64,//BR = PCLK1/64
        BR_280kHz = 128,//BR = PCLK1/128
        BR_140kHz = 256//BR = PCLK1/256
    };

    public interface ISPIInterface
    {
        /// <summary>
        /// Number of SPI devices connected to the same CS (Chip Select) line
        /// </summary>
        /// <value>Number of devices connected on the CS line</value>        
        int DeviceCount { get; set; }
        /// <summary>
        /// CPHA and CPOL are bool here, but WriteSPISettings takes them as int. Callers converting
        /// between the two must map the values themselves.
        /// </summary>
        bool CPHA { get; set; }
        bool CPOL { get; set; }
        BRPrescaler ClockSpeed { get; set; }

        /// <summary>
        /// Initializes SPI Communication
        /// </summary>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int InitSPI();

        /// <summary>
        /// Reads SPI Status
        /// </summary>
        /// <param name="status">SPI Status bits</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int ReadSPIStatus(out byte status);

        /// <summary>
        /// Writes SPI settings
        /// </summary>
        /// <param name="CPHA">SPI clock phase</param>
        /// <param name="CPOL">SPI clock polarity</param>
        /// <param name="BaudRate">SPI Speed: Duty cycle Communication Speed = PCLK1/BaudRate</param>
        /// <param name="nDevices">Nmber of Chip select lines</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int WriteSPISettings(int CPHA, int CPOL, BRPrescaler BaudRate,int nDevices);

        /// <summary>
        /// Writes to SPI Slave
        /// </summary>
        /// <param name="bAddr">Memory address (of spi device preceded by the spi slave address)</param>
        /// <param name="nByteAddr">Number of bytes  in the Memory address (of spi device)</param>
        /// <param name="bData">Data array to be sent to SPI device</param>
        /// <param name="nByteData">Number of bytes to be sent to the SPI device</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int WriteSPI(byte[] bAddr, int nByteAddr, byte[] bData, int nByteData);

        /// <summary>
        /// Reads back nByteData bytes into bData. This method has no address prefix, unlike
        /// ReadSPI.
        /// </summary>
        int ReadLoopBackData(out byte[] bData, int nByteData);

        /// <summary>
        /// Reads from a SPI Slave
        /// </summary>
        /// <param name="bAddr">Memory address (of spi device preceded by the spi slave address)</param>
        /// <param name="nByteAddr">Number of bytes  in the Memory address (of spi device)</param>
        /// <param name="bData">Data array to be read from SPI device</param>
        /// <param name="nByteData">Number of bytes to be read from the SPI device</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int ReadSPI(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData);

        
    }


}
