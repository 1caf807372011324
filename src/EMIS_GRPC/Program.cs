using System;
using System.IO;
using Grpc.Core;

namespace EMIS_GRPC
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                // Where the stand-in in stubs/EM_PACC is built in (not on Windows), it is taken first.
                // Passing true makes an unregistered ProgID throw here, before any argument is
                // read. This means a missing component is reported ahead of bad arguments.
                object patientAccess = Activator.CreateInstance(Type.GetType("EM_PACC.PatientAccess, EM_PACC") ?? Type.GetTypeFromProgID("EM_PACC.PatientAccess", true));
                // Positions: args[0] is the database number, args[1] the region, args[2] the port.
                // args[3] is never read. Fewer than three arguments throws
                // IndexOutOfRangeException, which the general handler reports.
                string cdb = args[0];
                var supplier = SupplierConfigurationHelper.GetSupplier(args[1], cdb);
                string host = supplier.Item1;
                string supplierId = supplier.Item2;
                // Convert.ToInt32 throws on non-numeric or out-of-range text, which also ends
                // startup with exit code 1.
                int port = Convert.ToInt32(args[2]);
                string apiUsername = args.Length > 4 ? args[4] : "";
                string apiPassword = args.Length > 5 ? args[5] : "";

                Server server = new Server();
                server.Services.Add(EMISGRPC.EMIS.BindService(new EMISImpl(patientAccess, host, cdb, supplierId, apiUsername, apiPassword)));
                // Binding to localhost limits callers to this workstation.
                server.Ports.Add(new ServerPort("localhost", port, ServerCredentials.Insecure));
                server.Start();

                Console.WriteLine("EMIS GRPC [SSL] server listening on port " + port.ToString());
                // This blocks the main thread until the server shuts down. Without it, Main would
                // return and the process would end.
                server.ShutdownTask.Wait();
                return 0;
            }
            catch (FileNotFoundException ex)
            {
                Console.WriteLine("RuntimeException: EMIS Web is probably not installed. " + ex.Message);
                // Environment.Exit ends the process with code 1, so the return below is never
                // reached.
                Environment.Exit(1);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("RuntimeException: [" + ex.GetType().ToString() + "] thrown on startup. " + ex.Message);
                Environment.Exit(1);
                return 0;
            }
        }
    }
}
