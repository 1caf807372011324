/*
 * Runs the built program as a child `dotnet` process on a free loopback port and talks to it over
 * an insecure gRPC channel. The constructor collects standard output into a locked buffer, which
 * is filled by asynchronous read callbacks, and waits until that buffer reports the chosen port
 * before it opens the channel. `Call` builds a unary method descriptor with protobuf marshallers
 * for each request and blocks on it. `Run` is separate: it starts another process, reads all of
 * its output and returns the exit code. `Dispose` closes the channel before it kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using EMISGRPC;
using Google.Protobuf;
using Grpc.Core;

namespace EMIS_GRPC.Tests
{
    // Starts the built EMIS_GRPC, as the README's start command does, on a free localhost port and
    // calls it over a gRPC channel.
    public sealed class EmisServer : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();
        private readonly Channel channel;

        /// <summary>
        /// Starts with no extra environment variables and no arguments beyond the four fixed ones.
        /// </summary>
        public EmisServer() : this(new Dictionary<string, string>()) { }

        private EmisServer(IDictionary<string, string> environment, params string[] apiCredentials)
        {
            // Binding to port 0 lets the operating system pick a free port; the listener is
            // stopped so that the child process can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The third argument is the port the program listens on, as the later wait for
            // "listening on port" shows; any credentials follow the four fixed arguments.
            var args = new List<string> { "28824", "England", port.ToString(), "" };
            args.AddRange(apiCredentials);
            process = Start(args, environment);
            // The handler is attached before `BeginOutputReadLine` so that no line is missed; it
            // locks because callbacks arrive on other threads while `Output` is read.
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            // `WaitForOutput` also returns when the process exits or after 30 s, so the text is
            // checked again and the exception carries whatever was printed.
            if (!WaitForOutput("listening on port " + port).Contains("listening on port " + port))
            {
                throw new InvalidOperationException("EMIS_GRPC did not start: " + Output);
            }
            channel = new Channel("localhost", port, ChannelCredentials.Insecure);
        }

        /// <summary>
        /// Passes the environment variables to the child process and appends the credentials after
        /// the fixed arguments.
        /// </summary>
        public static EmisServer WithEnvironment(IDictionary<string, string> environment, params string[] apiCredentials)
        {
            return new EmisServer(environment, apiCredentials);
        }

        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        // The program's output once it holds the text that many times, it has ended or 30 s have passed.
        public string WaitForOutput(string text, int times = 1)
        {
            // `Regex.Escape` makes the text match literally, and non-overlapping matches are
            // counted, so `times` = 2 needs two occurrences. The 50 ms sleep against the 30000 ms
            // cap gives at most 600 polls.
            for (int wait = 0; Regex.Matches(Output, Regex.Escape(text)).Count < times && !process.HasExited && wait < 30000; wait += 50)
            {
                Thread.Sleep(50);
            }
            return Output;
        }

        public TResponse Call<TRequest, TResponse>(string name, TRequest request)
            where TRequest : EmisMessage<TRequest>, new() where TResponse : EmisMessage<TResponse>, new()
        {
            // The full method path becomes "/EMISGRPC.EMIS/" plus `name`, and the `EmisMessage`
            // constraint provides a static `Parser` for each message type.
            var method = new Method<TRequest, TResponse>(MethodType.Unary, "EMISGRPC.EMIS", name,
                Marshallers.Create((TRequest message) => message.ToByteArray(), EmisMessage<TRequest>.Parser.ParseFrom),
                Marshallers.Create((TResponse message) => message.ToByteArray(), EmisMessage<TResponse>.Parser.ParseFrom));
            // A new invoker is made for each call over the shared channel; the 30 s deadline stops
            // a hung server from blocking a test indefinitely.
            return new DefaultCallInvoker(channel).BlockingUnaryCall(method, null, new CallOptions(deadline: DateTime.UtcNow.AddSeconds(30)), request);
        }

        // Runs EMIS_GRPC with these arguments until it ends, for the start's error paths.
        public static (int ExitCode, string Output) Run(params string[] args)
        {
            using (Process run = Start(args, new Dictionary<string, string>()))
            {
                // Reading to the end before `WaitForExit` keeps a full output pipe from stalling
                // the child process while the test waits for it.
                string text = run.StandardOutput.ReadToEnd();
                run.WaitForExit();
                return (run.ExitCode, text);
            }
        }

        private static Process Start(IEnumerable<string> args, IDictionary<string, string> environment)
        {
            // `UseShellExecute` must be false for the output to be redirected.
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            // `ArgumentList` passes each argument separately, so the empty fourth argument still
            // reaches the program as its own argument. The DLL is looked up next to the test
            // assembly.
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "EMIS_GRPC.dll"));
            foreach (string arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            foreach (var variable in environment)
            {
                // These values override same-named variables the child would otherwise inherit.
                info.Environment[variable.Key] = variable.Value;
            }
            return Process.Start(info);
        }

        public void Dispose()
        {
            // The channel is shut down first so that no call is left in flight when the process is
            // killed.
            channel.ShutdownAsync().Wait();
            process.Kill();
            process.Dispose();
        }
    }
}
