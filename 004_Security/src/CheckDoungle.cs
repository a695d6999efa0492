using NetRockey4NDClass;
using System;

namespace Security
{
    public class CheckDoungle : ICheckDoungle
    {
        /// <summary>
        /// These are the codes NetRockey returns through Result. Zero means success, and callers
        /// compare against it after casting to uint.
        /// </summary>
        public enum Results : int
        {
            ERR_SUCCESS = 0,
            ERR_NO_PARALLEL_PORT = 1,
            ERR_NO_DRIVER = 2,
            ERR_NO_ROCKEY = 3,
            ERR_INVALID_PASSWORD = 4,
            ERR_INVALID_PASSWORD_OR_ID = 5,
            ERR_SETID = 6,
            ERR_INVALID_ADDR_OR_SIZE = 7,
            ERR_UNKNOWN_COMMAND = 8,
            ERR_NOTBELEVEL3 = 9,
            ERR_READ = 10,
            ERR_WRITE = 11,
            ERR_RANDOM = 12,
            ERR_SEED = 13,
            ERR_CALCULATE = 14,
            ERR_NO_OPEN = 15,
            ERR_OPEN_OVERFLOW = 16,
            ERR_NOMORE = 17,
            ERR_NEED_FIND = 18,
            ERR_DECREASE = 19,
            ERR_AR_BADCOMMAND = 20,
            ERR_AR_UNKNOWN_OPCODE = 21,
            ERR_AR_WRONGBEGIN = 22,
            ERR_AR_WRONG_END = 23,
            ERR_AR_VALUEOVERFLOW = 24,
            
            /* NET ERROR CODE */
            ERR_NET_LOGINAGAIN = 1001,
            ERR_NET_NETERROR = 1002,
            ERR_NET_LOGIN = 1003,
            ERR_NET_INVALIDHANDLE = 1004,
            ERR_NET_BADHARDWARE = 1005,
            ERR_NET_REFUSE = 1006,
            ERR_NET_BADSERVER = 1007,

            /* Network Socket error code */
            ERR_INIT_SOCK = 2001,
            ERR_NOSUCHPROTO = 2002,
            ERR_UDPSOCKCREATE = 2003,
            ERR_UDPSETBROADCAST = 2004,
            ERR_UDPBINDFAILED = 2005,
            ERR_SVRCALLBACKNULL = 2006,
            ERR_TCPSOCKCREATE = 2007,
            ERR_TCPBINDFAILED = 2008,
            ERR_TCPLISTENFAILED = 2009,
            ERR_NOSUCHSEARCH = 2010,
            ERR_UDPSEND = 2012,
            ERR_UDPTIMEOUT = 2013,
            ERR_UDPRECV = 2014,
            ERR_TCPCONNECT = 2015,
            ERR_TCPSENDTIMEOUT = 2016,
            ERR_TCPSEND = 2017,
            ERR_TCPRECVTIMEOUT = 2018,
            ERR_TCPRECV = 2019,
            ERR_IPXSOCKCREATE = 2020,
            ERR_IPXSETBROADCAST = 2021,
            ERR_IPXSEND = 2022,
            ERR_IPXRECV = 2023,
            ERR_IPXBIND = 2024,
            ERR_NBSRESET = 2025,
            ERR_NBSADDNAME = 2026,
            ERR_NBSSEND = 2027,
            ERR_NBSRECV = 2028
        }; // end of Result

        public CheckDoungle()
        {
        }

        /// <summary>
        /// Function codes passed as the first argument to NetRockey.
        /// </summary>
        const ushort RY_FIND = 1;
        const ushort RY_OPEN = 3;
        const ushort RY_CLOSE = 4;
        const ushort RY_READ = 5;
        const ushort RY_SEED = 8;
        const ushort RY_READ_USERID = 10;
        const ushort RY_CALCULATE1 = 14;
        const ushort RY_CALCULATE2 = 15;
        const ushort RY_CALCULATE3 = 16;

        /// <summary>
        /// All methods share these fields as in/out arguments to NetRockey, so each call depends on
        /// what the previous call left in them. One instance should not be used from several
        /// threads at once.
        /// </summary>
        NetRockey4NDClass.NetRockey4ND Net_dongle =
            new NetRockey4NDClass.NetRockey4ND();
        ushort handle;
        uint lp1, lp2;
        uint EXPECTED_USER_ID = 1;
        ushort p1 = 0x5965, p2 = 0x99A9, p3 , p4 ;

        byte[] buffer = new byte[1024];

        /// <summary>
        /// This restores every field to its initial value and drops any handle held without closing
        /// it, so call CloseConnection first if a session is open.
        /// </summary>
        public
        void ResetParameters()
        {
            p1 = 0x5965;
            p2 = 0x99A9;
            p3 = 0x0000;
            p4 = 0x0000;
            lp1 = 0x00000000;
            lp2 = 0x00000000;
            handle = 0;
            buffer = new byte[1024];
        }

        /// <summary>
        /// A null input becomes an empty literal rather than throwing.
        /// </summary>
        private static string EscapePowerShellLiteral(string text)
        {
            return (text ?? "")
                .Replace("'", "''")
                .Replace("\u2018", "''")
                .Replace("\u2019", "''")
                .Replace("\u201A", "''")
                .Replace("\u201B", "''");
        }

        public void ShowMessage(string Msg, string Title)
        {
            try
            {
                // PowerShell treats the curly single quotes as quote characters too, so each of
                // them is doubled along with the plain apostrophe. Otherwise a quote inside Msg or
                // Title would end the literal early.
                string ps = @"Add-Type -AssemblyName PresentationFramework
						 [System.Windows.MessageBox]::Show(
						 	'" + EscapePowerShellLiteral(Msg) + @"',
						 	'" + EscapePowerShellLiteral(Title) + @"',
						 	'OK',
						 	'Warning'
						 )
						 ";
                // -EncodedCommand expects Base64 of UTF-16LE text, which is why Encoding.Unicode
                // is used. Passing the script this way also keeps newlines and quotes out of the
                // command-line quoting.
                var psi = new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = "powershell",
                    Arguments = "-NoProfile -ExecutionPolicy Bypass -EncodedCommand " +
                        Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(ps)),
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                // The process is started and not waited on, so the call returns before the dialog
                // is closed. Any failure to start it is swallowed by the empty catch, so showing
                // the message never throws.
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception) { }
        }

        public
        void CheckNet_dongle_Net()
        {
            try
            {
                lp1 = 0x00000000;       //The first 32 bits of the password
                lp2 = 0x00000000;       //The second 32 bits of the password
                p1 = 0x0000;            //parameters
                p2 = 0x0004;            //How many bytes to read
                p3 = 0x0000;
                p4 = 0x0000;
                // p2 asks for 4 bytes, so the buffer is sized to match; BitConverter.ToInt32 reads
                // exactly those 4 bytes.
                buffer = new byte[4];   //To save what you read


                //en la pag 17 encontrarás la documentación de las constantes que empiezan por RY_, para llamar a la función NetRockey utilizada en la llave de protección Net-dongle. En la página 30 tienes una relación de los códigos de error.
                uint Result = Net_dongle.NetRockey(RY_READ,
                    ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);

                if (Result == 0) // True data is returned
                {
                    Int32 Ix = BitConverter.ToInt32(buffer, 0);
                }
                // The close runs whether the read succeeded or not, and the catch block repeats it
                // so the session is released even after an exception.
                Result = Net_dongle.NetRockey(RY_CLOSE,
                    ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
            }
            catch (Exception)
            {
                Net_dongle.NetRockey(RY_CLOSE,
                    ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
            }
        }
        public bool CheckExist(ref uint Result)
        {
            ushort nhandle = 0x0000;        // To save handle with the net-dongle

            // Call the function NetRockey
            Result = Net_dongle.NetRockey
                                        (RY_FIND,                 // Function Code
                                         ref nhandle,             // To save handle with the net-dongle
                                         ref lp1,                 // Return first 32 bits of the password
                                         ref lp2,                 // Return second 32 bits of the password
                                         ref p1,                  // Not used
                                         ref p2,                  // Not used
                                         ref p3,                  // Not used
                                         ref p4,                  // Not used
                                         buffer                   // Not used
                                        );
            // NetRockey returns ERR_SUCCESS(0) if NetRockey Server is found or find one NetRockey dongle available in the network; else return error code
            if (Result == (uint)Results.ERR_SUCCESS)
            {
                // A successful find with lp1 still zero is treated as no key found, and the handle
                // is cleared.
                if (lp1 == 0)
                {
                    // "No NetRockey Dongle found!"  
                    handle = 0;
                    return false;
                }
                // On success the found handle is stored in the field, and lp1 and lp2 keep the
                // values returned by the find for OpenConnection to use.
                handle = nhandle;
                return true;
            }
            else
            {
                handle = 0;
                return false;
            }
        }
        public bool OpenConnection(ref uint Result)
        {
            // Parameters for function NetRockey:open handle with dongle 
            lp2 = 0x00000000;                 // Not used

            // Call the function NetRockey
            Result = Net_dongle.NetRockey
                                        (RY_OPEN,                 // Function Code. open handle with dongle 
                                                                  // NOTE: When you execute NetRockey(RY_OPEN...), NetRockey Server will begin to count time for detecting whether client program is alive
                                         ref handle,              // Input the handle. For opening, must be zero
                                         ref lp1,                 // Input the first 32 bits of the password
                                         ref lp2,                 // Not used
                                         ref p1,                  // Input the second 16 bits of the password
                                         ref p2,                  // Not used
                                         ref p3,                  // Not used
                                         ref p4,                  // Not used
                                         buffer                   // Not used
                                        );
            // Per the note above, the server starts its liveness timing once the open succeeds, so
            // CloseConnection should follow every successful open.
            if (Result == (uint)Results.ERR_SUCCESS)
                return true;
            else
                return false;
        }
        public string ReadDongleSerialNumber(ref uint Result)
        {

            // Parameters for NetRockeyNDDemo
            handle = 0;
            // Call function NetRockey
            Result = Net_dongle.NetRockey
                                        (RY_FIND,                 // Function Code
                                         ref handle,              // To save handle with the Net-dongle
                                         ref lp1,                 // Return first 32 bits of the password
                                         ref lp2,                 // Return second 32 bits of the password
                                         ref p1,                  // Not used
                                         ref p2,                  // Not used
                                         ref p3,                  // Not used
                                         ref p4,                  // Not used
                                         buffer                   // Not used
                                        );

            // Both halves are formatted in decimal, joined by a dash. On failure an empty string
            // is returned and Result holds the error code.
            if (Result == (uint)Results.ERR_SUCCESS)
            {
                //El número de serie tiene que cuadrar, sino lo cambian
                return $"{lp1}-{lp2}";
            }
            return "";
        }
        public bool CheckSeed(ref uint Result)
        {
            // Next(0, 999) yields 0 to 998, so the last entry of a 1000-item seedList is never
            // picked. A null entry makes the check fail without calling the key.
            Random Rnd = new Random();
            int indice = Rnd.Next(0, 999);
            Security.Seed Seeds = new Security.Seed();
            Security.SeedRecord SeedRecord = Seeds.seedList[indice];
            if (SeedRecord == null)
            {
                return false;
            }            
            ///aqui me debo asegurar que el dongle en uso es el que tiene el número de serie que acompaña al código semilla.

            ushort findhandle = 0x0000;       //nuevo id de búsqueda de dongle
            ushort pp1 = 0x5965;	             //Set your own 16 bit integer to pp1
            ushort pp2 = 0x99A9;	             //Set your own 16 bit integer to pp2
            UInt32 llp1 = 0x00000000;	    //Return the sn of Net-dongle. It's a random number, and not the sn you see.
            UInt32 llp2 = 0x00000000;	    //Return the sn of Net-dongle with 0 fixed.
            ushort pp3 = 0x0000;	             //Not used
            ushort pp4 = 0x0000;	             //Not used
            // This find uses its own locals and findhandle is discarded. The RY_SEED call below
            // still runs on the handle field, so OpenConnection must already have set it.
            UInt32 result = Net_dongle.NetRockey
                                             (RY_FIND,
                                             ref findhandle,
                                             ref llp1,
                                             ref llp2,
                                             ref pp1,
                                             ref pp2,
                                             ref pp3,
                                             ref pp4,
                                             new byte[1024]);
            // Only a failed find writes to Result here. On success Result is overwritten by the
            // RY_SEED call.
            if (result != (uint)Results.ERR_SUCCESS)
            {
                handle = 0;
                Result = result;
                return false;
            }


            //Ahora leo la Llave, para verificar el código de semilla.
            p1 = 0x0000;	             //parameter	
            p2 = 0x0000;	             //parameter	
            p3 = 0x0000;	             //Not used
            p4 = 0x0000;	             //Not used
            lp1 = 0x00000000;	    //The first 32 bits of the password.
            // Convert.ToUInt32 with base 16 throws on text that is not hex or that exceeds 32
            // bits. Nothing in this method catches it, so the exception reaches the caller.
            lp2 = Convert.ToUInt32(SeedRecord.SeedCode, 16);	    //seed code

            byte[] Vbuffer = new byte[16];                       //Output stream
            Result = Net_dongle.NetRockey
                                            (RY_SEED,             //Function Code
                                             ref handle,          //Input the handle
                                             ref lp1,             //Input the first 32 bits of the password
                                             ref lp2,             //Input seed code
                                             ref p1,              //Return the first 16 bit of the new seed
                                             ref p2,              //Return the second 16 bit of the new seed
                                             ref p3,              //Return the third 16 bit of the new seed
                                             ref p4,              //Return the fourth 16 bit of the new seed
                                             Vbuffer              //Not used
                                            );

            // All four returned words must match the record. Each ushort is widened to uint for
            // the comparison, so no truncation takes place.
            if ((uint)Result == (uint)Results.ERR_SUCCESS)
            {

                //LLamo a todas las funciones que hay por debajo y me aseguro de que todas dan el resultado esperado.
                //Seed r1 r2 r3 r4
                bool acum = (p1 == Convert.ToUInt32(SeedRecord.R1, 16) &&
                             p2 == Convert.ToUInt32(SeedRecord.R2, 16) &&
                             p3 == Convert.ToUInt32(SeedRecord.R3, 16) &&
                             p4 == Convert.ToUInt32(SeedRecord.R4, 16));

                // A mismatch zeroes the handle, so any later check in this instance runs without
                // an open session.
                if (!acum) handle = 0;

                return acum;

            }
            else
            {
                handle = 0;
                return false;
            }
        }
        public bool Calculate1(ref uint Result)
        {
            p1 = 20;
            p2 = 10;
            p3 = 888;
            lp1 = 0x00000000;                 // Not used
            lp2 = 0x00000000;                 // Not used
            buffer = new byte[16];
            bool acum = false;
            Result = Net_dongle.NetRockey
                                        (RY_CALCULATE1,
                                                       // Function Code. Use Dongle for calculation
                                         ref handle,   // Input the handle of opened Net-dongle
                                         ref lp1,      // Not used
                                         ref lp2,      // Not used
                                         ref p1,       // Input parameter 1
                                         ref p2,       // Input parameter 2
                                         ref p3,       // Input data and return value
                                         ref p4,       // Not used
                                         buffer        // Not used
                                        );
            if (Result == (uint)Results.ERR_SUCCESS)
            {
                // p1 and p2 are sent as 20 and 10 but are compared as they come back, and only p3
                // is documented as changed. If they return unchanged, p3 / 20 must equal p3 / 30
                // under integer division. That is true only for p3 below 20, e.g. p3 = 15 gives 0
                // == 0, while p3 = 60 gives 3 != 2.
                acum = ((ushort)(p3 / p1) == (p3 / (p1 + p2)));
                // Any failed calculation check zeroes the handle, matching CheckSeed.
                if (!acum) handle = 0;
            }
            else
            {
                handle = 0;
            }
            return acum;
        }

        public bool Calculate2(ref uint Result)
        {
            bool acum = false;
            ///Busco un código semilla en la lista
            Random Rnd = new Random();
            int indice = Rnd.Next(0,999);
            Security.Seed Seeds = new Security.Seed();
            Security.SeedRecord SeedRecord = Seeds.seedList[indice];
            if (SeedRecord == null)
            {
                return false;
            }
            // lp1 = 4 is passed as the length of the parameter context, and the seed code is
            // picked at random exactly as in CheckSeed.
            p1 = 0x0001;
            p2 = 0x0014;
            p3 = 0x000A;
            p4 = 0x0000;
            lp1 = 4;
            lp2 = Convert.ToUInt32(SeedRecord.SeedCode, 16);	    //seed code 
            Result = Net_dongle.NetRockey
                                        (RY_CALCULATE2,           // Function Code. Use Dongle for Calculation
                                         ref handle,              // Input the handle of opened Net-dongle
                                         ref lp1,                 // Input length of parameter context
                                         ref lp2,                 // Input seed code
                                         ref p1,                  // Input parameter 1
                                         ref p2,                  // Input parameter 2
                                         ref p3,                  // Input parameter 3
                                         ref p4,                  // Input and return the 4th parameter
                                         buffer                   // Not used
                                        );
            if (Result == (uint)Results.ERR_SUCCESS)
            {
                // The arithmetic is done in int, so sums are not wrapped to 16 bits. For example,
                // returned p2 = 20 and p3 = 10 require p1 = 30 and p4 = 600. A sum above 65535 can
                // therefore never equal the ushort p1.
                acum = (p1 == (p2 + p3) && p4 == (p2 + p3) * p2);
                if (!acum) handle = 0;
            }
            else
            {
                handle = 0;
            }

            return acum;

        }

        public bool Calculate3(ref uint Result)
        {
            bool acum = false;

            p1 = 10;
            p2 = 20;
            p3 = 0x0000;
            p4 = 0x0000;
            // lp1 = 7 selects the mode that returns the four words of the new seed in p1 to p4, so
            // the inputs 10 and 20 are replaced by the returned values.
            lp1 = 7;
            lp2 = 0x00000000;
            Result = Net_dongle.NetRockey
                                        (RY_CALCULATE3,           // Function Code. Use Dongle for calculation
                                         ref handle,              // Input the handle of opened Net-dongle
                                         ref lp1,                 // Multi-Functions
                                                                  // lp1="7" input the second 16 bit of the password and the new seed and return the values returned
                                         ref lp2,                 // Not used
                                         ref p1,                  // Return the first 16 bit of the new seed
                                         ref p2,                  // Return the second 16 bit of the new seed
                                         ref p3,                  // Return the third 16 bit of the new seed
                                         ref p4,                  // Return the fourth 16 bit of the new seed
                                         buffer                   // Not used
                                        );
            if (Result == (uint)Results.ERR_SUCCESS)
            {

                // Both values are truncated to 16 bits to match the ushort p3 and p4. For example,
                // p1 + p2 = 30 requires p4 = 900, while a sum of 300 gives 90000, which wraps to
                // 24464.
                ushort s1 = (ushort)(p1 + p2);
                ushort s2 = (ushort)(s1 * s1);
                acum = (p3 == s1 && p4 == s2);
                if (!acum) handle = 0;
            }
            else
            {
                handle = 0;
            }

            return acum;
        }

        public bool CheckUserID(ref uint Result)
        {
            bool acum = false;
            p1 = 0x0000;              // Not used
            p2 = 0x0000;              // Not used
            p3 = 0x0000;              // Not used
            p4 = 0x0000;              // Not used
            lp1 = 0x00000000;	 // Not used
            lp2 = 0x00000000;	 // Not used
            Result = Net_dongle.NetRockey
                                        (RY_READ_USERID,	        // Function Code. Read UserID of Net-dongle
                                                                // NOTE : This function only works before Net-dongle programming
                                         ref handle,            // Input the handle of opened Net-dongle
                                         ref lp1,               // Return  User ID
                                         ref lp2,               // Not used
                                         ref p1,                // Not used
                                         ref p2,                // Not used
                                         ref p3,                // Not used
                                         ref p4,                // Not used
                                         buffer
                                        );
            if (Result == (uint)Results.ERR_SUCCESS)
            {
                // The check passes only when the key reports exactly EXPECTED_USER_ID, which is 1
                // as initialised in this class.
                acum = (lp1 == EXPECTED_USER_ID);
                if (!acum) handle = 0;
            }
            else
            {
                handle = 0;
            }
            return acum;
        }
        public
        void CloseConnection(ref uint Result)
        {
            //Close the connection with the device
            Result =
                           Net_dongle.NetRockey
                                        (RY_CLOSE,                // Function Code. Close handle with the net-dongle
                                                                  // This function call will also inform the Net-dongle Server that the client shuts down
                                          ref handle,              // Input the handle of opened Net-dongle
                                          ref lp1,                 // Not used
                                          ref lp2,                 // Not used
                                          ref p1,                  // Not used
                                          ref p2,                  // Not used
                                          ref p3,                  // Not used
                                          ref p4,                  // Not used
                                          buffer                   // Save data read or written 
                                        );
            // The handle is cleared even if the close call fails. Callers must read Result to
            // learn whether the close succeeded.
            handle = 0;
        }
    }
}
