using System;

namespace LordaTia.I2C
{
    /// <summary>
    /// Every method returns 0 on success and a negative value on a communication error, so callers
    /// should test for err &lt; 0 rather than err == -1. Settings are written with WriteI2CSettings
    /// after InitI2C; the read and write methods take an address prefix of nByteAddr bytes followed
    /// by nByteData bytes of payload.
    /// </summary>
    public interface II2CInterface
    {
        /// <summary>
        /// Initializes I2C Communication
        /// </summary>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int InitI2C();

        /// <summary>
        /// Reads I2C Status
        /// </summary>
        /// <param name="status">I2C Status bits</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int ReadI2CStatus(out byte status);

        /// <summary>
        /// Writes I2C settings
        /// </summary>
        /// <param name="AddressLength">Selects if I2C Slave address will be 7 or 10-bits long.</param>
        /// <param name="I2CAddress">I2C slave address</param>
        /// <param name="I2CSpeed">I2C speed (100 or 400 kHz)</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int WriteI2CSettings(int AddressLength, int I2CAddress,int I2CSpeed);

        /// <summary>
        /// Writes to  I2C Slave
        /// </summary>
        /// <param name="Addr">Memory address (of I2C device)</param>
        /// <param name="nByteAddr">Number of bytes  in the Memory address (of I2C device)</param>
        /// <param name="bData">Data array to be sent to I2C device</param>
        /// <param name="nByteData">Number of bytes to be sent to the I2C device</param>
        /// <returns>
        /// This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int WriteI2C(byte[] Addr, int nByteAddr, byte[] bData, int nByteData);

        /// <summary>
        /// Reads from a I2C Slave
        /// </summary>
        /// <param name="bAddr">Memory address (of I2C device)</param>
        /// <param name="nByteAddr">Number of bytes  in the Memory address (of I2C device)</param>
        /// <param name="bData">Data array to be read from I2C device</param>
        /// <param name="nByteData">Number of bytes to be read from the I2C device</param>
        /// <returns>This function returns:
        /// 0 OK
        /// -1 Communication Error
        /// </returns>
        int ReadI2C(byte[] bAddr, int nByteAddr, out byte[] bData, int nByteData);

    }
}
