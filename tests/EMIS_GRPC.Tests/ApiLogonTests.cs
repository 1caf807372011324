/*
 * Each test starts an EmisServer through WithEnvironment with both API-credential variables set,
 * then calls it over gRPC. It checks outcomes, session ids, status codes and the lines the server
 * writes to its output. The credentials the server should use are given after the variables.
 * Several checks count how often "Calling InitializeWithID" appears in the output.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EMISGRPC;
using Grpc.Core;
using Xunit;

namespace EMIS_GRPC.Tests
{
    // The logon with the API credentials and the retry after "Access denied", with the stand-in
    // told which API credentials it requires.
    public class ApiLogonTests
    {
        /// <summary>
        /// These two values match the credentials passed in the tests that expect success.
        /// </summary>
        private static readonly Dictionary<string, string> Required = new Dictionary<string, string>
        {
            ["EM_PACC_API_USER"] = "api-user",
            ["EM_PACC_API_PASSWORD"] = "api-secret"
        };

        private static CurrentUserResponse CurrentUser(EmisServer server)
        {
            return server.Call<CurrentUserRequest, CurrentUserResponse>("GetCurrentUser", new CurrentUserRequest());
        }

        [Fact]
        public void RightCredentialsGiveTheSessionOfTheLogon()
        {
            using (var server = EmisServer.WithEnvironment(Required, "api-user", "api-secret"))
            {
                var user = CurrentUser(server);

                // This line is built from the session id in the reply, so the check passes only if
                // the logged logon issued the same session that the call used.
                string logon = "Custom EMIS API credentials result: sessionID: " + user.SessionID + " logonOutcomeCredentials: 1";

                Assert.Equal(1, user.Outcome);
                Assert.Contains(logon, server.WaitForOutput(logon));
            }
        }

        [Fact]
        public void ConcurrentFirstCallsShareOneLogon()
        {
            using (var server = EmisServer.WithEnvironment(Required, "api-user", "api-secret"))
            {
                var users = new CurrentUserResponse[8];
                // Eight calls start at once. All of them must have outcome 1 and the first reply's
                // session id, and the output holding eight replies must show InitializeWithID
                // called exactly once.
                Parallel.For(0, users.Length, new ParallelOptions { MaxDegreeOfParallelism = users.Length }, i => users[i] = CurrentUser(server));

                Assert.All(users, user => Assert.Equal((1, users[0].SessionID), (user.Outcome, user.SessionID)));
                Assert.Single(Regex.Matches(server.WaitForOutput("Replying to GetCurrentUser at", users.Length), "Calling InitializeWithID"));
            }
        }

        [Fact]
        public void WrongPasswordFailsThePrecondition()
        {
            using (var server = EmisServer.WithEnvironment(Required, "api-user", "wrong"))
            {
                var error = Assert.Throws<RpcException>(() => CurrentUser(server));

                Assert.Equal(StatusCode.FailedPrecondition, error.StatusCode);
                Assert.Contains("Unable to connect using custom EMIS API credentials", error.Status.Detail);
            }
        }

        [Fact]
        public void MissingCredentialsFailThePrecondition()
        {
            // No credentials are given here, so the expected detail differs from the
            // wrong-password case.
            using (var server = EmisServer.WithEnvironment(Required))
            {
                var error = Assert.Throws<RpcException>(() => CurrentUser(server));

                Assert.Equal(StatusCode.FailedPrecondition, error.StatusCode);
                Assert.Contains("Unable to connect to EMIS", error.Status.Detail);
            }
        }

        [Fact]
        public void FileRecordWithWrongApiPasswordIsRetriedOnceOnANewSession()
        {
            using (var server = EmisServer.WithEnvironment(Required, "api-user", "api-secret"))
            {
                var filed = server.Call<FileRecordRequest, FileRecordResponse>("FileRecord", new FileRecordRequest { ApiPassword = "wrong", PatientID = "1001", MedicalRecord = "Seen today" });

                Assert.Equal((2, "Access denied"), (filed.Outcome, filed.Error));
                // Exactly two InitializeWithID calls are expected: one for the first session and
                // one for the single retry. The Access denied answer still reaches the client.
                Assert.Equal(2, Regex.Matches(server.WaitForOutput("Calling InitializeWithID", 2), "Calling InitializeWithID").Count);
            }
        }
    }
}
