/*
 * Exposes a late-bound `emis` object as a gRPC service: each override of `EMIS.EMISBase` passes
 * its request fields to the same-named method on `emis` and copies the out values into the reply
 * message. All handlers share one cached session string. `getEMISSession` fills that cache by
 * calling `InitializeWithID`, and also `Logon` when API credentials are configured. When a
 * forwarded call reports outcome 2, the handler asks for a fresh session and repeats the call
 * once. Any exception, from logon or from the call itself, becomes a FailedPrecondition status
 * with an empty reply, and each step is written to the console with a UTC timestamp.
 */
using System;
using System.Threading.Tasks;
using Grpc.Core;
using EMISGRPC;

namespace EMIS_GRPC {
    /// <summary>
    /// Every handler runs synchronously and returns an already-completed task. The only field
    /// written after construction is `sessionid`, so all shared state between concurrent requests
    /// goes through `getEMISSession`.
    /// </summary>
    class EMISImpl : EMIS.EMISBase {

        /// <summary>
        /// Member calls on this object are bound at run time. A wrong method name or argument list
        /// only fails when a request reaches that call, and the handler's catch then turns the
        /// exception into an error status.
        /// </summary>
        private dynamic emis;
        /// <summary>
        /// Passed to `InitializeWithID` on each logon, together with `emisOrgId` and `supplierId`,
        /// and echoed in the log line written before that call.
        /// </summary>
        private string ipAddress;
        /// <summary>
        /// Sent as the organisation argument of `InitializeWithID` and logged with the label CDB.
        /// </summary>
        private string emisOrgId;
        private string supplierId;
        /// <summary>
        /// Used with `ApiPassword` only when both are non-empty. In that case a logon outcome of 1
        /// is followed by a `Logon` call with these credentials. If either is empty, outcome 1
        /// makes the logon throw.
        /// </summary>
        private string ApiUsername;
        private string ApiPassword;
       /// <summary>
       /// Cached session shared by all handlers and written only inside `getEMISSession`. An empty
       /// value makes the next `getEMISSession` call log on.
       /// </summary>
       private string sessionid = "";
        /// <summary>
        /// Only stores its arguments. No logon happens until the first request calls
        /// `getEMISSession`, so bad connection settings surface on that request, not at
        /// construction.
        /// </summary>
        public EMISImpl(dynamic patientAccess, string ipAddress, string emisOrg, string supplierId, string ApiUsername, string ApiPassword)
        {
            this.emis = patientAccess;
            this.ipAddress = ipAddress;
            this.emisOrgId = emisOrg;
            this.supplierId = supplierId;
            this.ApiUsername = ApiUsername;
            this.ApiPassword = ApiPassword;
        }

        /// <summary>
        /// UTC timestamp for the log lines, written as dashed year-month-day, 24-hour time and
        /// milliseconds. Lines from different handlers therefore sort correctly as plain text.
        /// </summary>
        private string currentTime()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        // Calls run concurrently: one logon at a time, and no call reads the session while it is reset.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private string getEMISSession(bool retry = false)
        {
            // A retry discards the cached session so the check below forces a new logon. This
            // happens even if another handler stored a fresh session moments earlier.
            if (retry)
            {
                sessionid = "";
            }

            // Logs on only when nothing is cached; otherwise the cached value is returned
            // untouched. If any step below throws, `sessionid` stays empty, so the next request
            // attempts the logon again.
            if (sessionid == "") {
                int logonOutcomeCredentials;
                string error1;
                string error2;
                string error3;
                int logonOutcome;
                string sourceSystem;
                string userName;
                string sessionID;

                Console.WriteLine("Calling InitializeWithID, params [ipAddress: '" + this.ipAddress + "', CDB: '" + this.emisOrgId + "', supplierId: '" + this.supplierId + "']");
                // The leading 2 and the two empty strings are passed exactly as written. The call
                // fills seven out values: `sessionID` and `userName` are used below, and
                // `logonOutcome` decides which branch follows.
                this.emis.InitializeWithID(2, this.ipAddress, "", "", this.emisOrgId, this.supplierId, out logonOutcomeCredentials, out error1, out sourceSystem, out userName, out error2, out logonOutcome, out sessionID);
                // Written before any outcome check, so failed logons also appear in the log
                // together with their outcome code and `error2`.
                Console.WriteLine("Attempted to login to EMIS [ sessionID: " + sessionID + " ]" + logonOutcome.ToString() + " - " + error2);
                // Worked case: outcome 1 with both credentials set takes this branch. Outcome 1
                // with an empty `ApiUsername` falls to the else-if, where 1 != 4 throws "[1]
                // Unable to connect to EMIS: " followed by `error2`.
                if (logonOutcome == 1 && this.ApiUsername != "" && this.ApiPassword != "")
                {
                    Console.WriteLine("Trying custom EMIS API credentials for " + userName + "; Username: " + this.ApiUsername);
                    // `Logon` receives the `userName` reported by `InitializeWithID` and the
                    // `sessionID` it issued, passed by ref. The session cached below is therefore
                    // whatever `Logon` leaves in that variable. `logonOutcomeCredentials` from the
                    // first call is overwritten here.
                    this.emis.Logon(userName, this.ApiUsername, this.ApiPassword, ref sessionID, out error3, out logonOutcomeCredentials);
                    // Any value other than 1 throws, with the code in brackets at the start of the
                    // message. `sessionid` is left empty and nothing is cached.
                    if (logonOutcomeCredentials != 1)
                    {
                        throw new Exception("[" + logonOutcomeCredentials.ToString() + "] Unable to connect using custom EMIS API credentials: " + error3);
                    }

                    Console.WriteLine("Custom EMIS API credentials result: sessionID: " + sessionID + " logonOutcomeCredentials: " + logonOutcomeCredentials.ToString() + " error3: " + error3);
                    // Returns early, so the outcome-4 check below never applies to the credential
                    // path.
                    this.sessionid = sessionID;
                    return this.sessionid;
                } else if (logonOutcome != 4)
                {
                    // Outcome 4 is the only value accepted without the credential step. Every
                    // other value ends here, including 1 when credentials are not configured.
                    throw new Exception("[" + logonOutcome.ToString() + "] Unable to connect to EMIS: " + error2);
                }

                // Reached only for outcome 4; the session issued by `InitializeWithID` is cached
                // as it is.
                this.sessionid = sessionID;
            }

            return this.sessionid;
        }

      /// <summary>
      /// Pattern shared by every handler below. It logs with the current session, calls `emis` with
      /// the cached session, and on outcome 2 fetches a new session and calls once more. A second
      /// outcome 2 is not retried and goes to the client as-is.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.CurrentPatientResponse> GetCurrentPatient(EMISGRPC.CurrentPatientRequest request, Grpc.Core.ServerCallContext context)
      {
          int patientID;
          string error;
          int outcome;
          try {
              // On a cold cache this first `getEMISSession` call performs the logon. A logon
              // failure therefore throws here, before `emis` is used for the request, and is
              // reported through the catch below.
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetCurrentPatient at " + this.currentTime());
              this.emis.GetCurrentPatientID(this.getEMISSession(), out patientID, out error, out outcome);
              // Only outcome 2 triggers the retry. All other outcomes, including failures, pass
              // straight into the reply.
              if (outcome == 2)
              {
                  Console.WriteLine("Access denied at " + this.currentTime() + " " + outcome.ToString() + error);
                  // `getEMISSession(true)` clears the cache and logs on again under the method's
                  // lock. The same call is then repeated with the new session, overwriting
                  // `patientID`, `error` and `outcome`.
                  this.emis.GetCurrentPatientID(this.getEMISSession(true), out patientID, out error, out outcome);
              }
          } catch (Exception err) {
              // Failure is signalled through `context.Status`, not by throwing from the handler.
              // The task still completes, carrying a response object with no fields set.
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetCurrentPatient with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new CurrentPatientResponse {});
          }

          Console.WriteLine("Replying to GetCurrentPatient at " + this.currentTime());
          // `SessionID` is read from the cache again while the reply is built. After a retry it
          // reports the new session, and it can also reflect a reset made meanwhile by another
          // handler.
          return Task.FromResult(new CurrentPatientResponse {
              PatientID = patientID,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Same flow as `GetCurrentPatient`, but the retry is not logged. The error log uses
      /// `err.ToString()`, which includes the exception type and stack trace as well as the
      /// message.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.CurrentUserResponse> GetCurrentUser(EMISGRPC.CurrentUserRequest request, Grpc.Core.ServerCallContext context)
      {
          string userDetails;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetCurrentUser at " + this.currentTime());
              this.emis.GetCurrentUser(this.getEMISSession(), out userDetails, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetCurrentUser(this.getEMISSession(true), out userDetails, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetCurrentUser with an error at " + this.currentTime() + " with error " + err.ToString());
              return Task.FromResult(new CurrentUserResponse {});
          }

          Console.WriteLine("Replying to GetCurrentUser at " + this.currentTime());
          return Task.FromResult(new CurrentUserResponse {
              UserDetails = userDetails,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Takes nothing from the request. Like `GetCurrentUser`, it logs the full exception text on
      /// failure.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.GetOrganisationV2Response> GetOrganisationV2(EMISGRPC.GetOrganisationV2Request request, Grpc.Core.ServerCallContext context)
      {
          string organisation;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetOrganisationV2 at " + this.currentTime());
              this.emis.GetOrganisationV2(this.getEMISSession(), out organisation, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetOrganisationV2(this.getEMISSession(true), out organisation, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetOrganisationV2 with an error at " + this.currentTime() + " with error " + err.ToString());
              return Task.FromResult(new GetOrganisationV2Response {});
          }

          Console.WriteLine("Replying to GetOrganisationV2 at " + this.currentTime());
          return Task.FromResult(new GetOrganisationV2Response {
              Organisation = organisation,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// `request.AppointmentSessionID` is sent unchanged on both attempts. It is a request value,
      /// separate from the cached logon session returned in `SessionID`.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.SlotsForSessionResponse> GetSlotsForSession(EMISGRPC.SlotsForSessionRequest request, Grpc.Core.ServerCallContext context)
      {
          string slotsForSession;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetSlotsForSession at " + this.currentTime());
              this.emis.GetSlotsForSession(this.getEMISSession(), request.AppointmentSessionID, out slotsForSession, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetSlotsForSession(this.getEMISSession(true), request.AppointmentSessionID, out slotsForSession, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetSlotsForSession with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new SlotsForSessionResponse {});
          }

          Console.WriteLine("Replying to GetSlotsForSession at " + this.currentTime());
          return Task.FromResult(new SlotsForSessionResponse {
              SlotsForSession = slotsForSession,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Forwards `AppSite`, `SlotType`, `StartDate` and `EndDate` in that order on both attempts.
      /// They are passed as the request holds them, with no checks or conversion here.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.AppointmentSessionsResponse> GetAppointmentSessions(EMISGRPC.AppointmentSessionsRequest request, Grpc.Core.ServerCallContext context)
      {
          string appointmentSessions;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetAppointmentSessions at " + this.currentTime());
              this.emis.GetAppointmentSessions(this.getEMISSession(), request.AppSite, request.SlotType, request.StartDate, request.EndDate, out appointmentSessions, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetAppointmentSessions(this.getEMISSession(true), request.AppSite, request.SlotType, request.StartDate, request.EndDate, out appointmentSessions, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetAppointmentSessions with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new AppointmentSessionsResponse {});
          }

          Console.WriteLine("Replying to GetAppointmentSessions at " + this.currentTime());
          return Task.FromResult(new AppointmentSessionsResponse {
              AppointmentSessions = appointmentSessions,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Forwards `request.PatientID` and places the returned string in `DemographicRecord` without
      /// parsing it.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.PatientDemographicsResponse> GetPatientDemographics(EMISGRPC.PatientDemographicsRequest request, Grpc.Core.ServerCallContext context)
      {
          string demographicRecord;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetPatientDemographics at " + this.currentTime());
              this.emis.GetPatientDemographics(this.getEMISSession(), request.PatientID, out demographicRecord, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetPatientDemographics(this.getEMISSession(true), request.PatientID, out demographicRecord, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetPatientDemographics with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new PatientDemographicsResponse {});
          }

          Console.WriteLine("Replying to GetPatientDemographics at " + this.currentTime());
          return Task.FromResult(new PatientDemographicsResponse {
              DemographicRecord = demographicRecord,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// The reply carries only error, outcome and session. After outcome 2, the same `PatientID`
      /// is sent a second time with the new session.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.SwapPatientResponse> SwapPatient(EMISGRPC.SwapPatientRequest request, Grpc.Core.ServerCallContext context)
      {
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received SwapPatient at " + this.currentTime());
              this.emis.SwapPatient(this.getEMISSession(), request.PatientID, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.SwapPatient(this.getEMISSession(true), request.PatientID, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to SwapPatient with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new SwapPatientResponse {});
          }

          Console.WriteLine("Replying to SwapPatient at " + this.currentTime());
          return Task.FromResult(new SwapPatientResponse {
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// `Within` and `Before` are forwarded as-is, and the result comes back as one string placed
      /// in `Booked`.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.BookedPatientsResponse> GetBookedPatients(EMISGRPC.BookedPatientsRequest request, Grpc.Core.ServerCallContext context)
      {
          string booked;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetBookedPatients at " + this.currentTime());
              this.emis.GetBookedPatients(this.getEMISSession(), request.Within, request.Before, out booked, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetBookedPatients(this.getEMISSession(true), request.Within, request.Before, out booked, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetBookedPatients with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new BookedPatientsResponse {});
          }

          Console.WriteLine("Replying to GetBookedPatients at " + this.currentTime());
          return Task.FromResult(new BookedPatientsResponse {
              Booked = booked,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      public override System.Threading.Tasks.Task<EMISGRPC.MatchedPatientResponse> GetMatchedPatient(EMISGRPC.MatchedPatientRequest request, Grpc.Core.ServerCallContext context)
      {
          // `matchedList` starts as the request's `MatchedList` and is passed by ref, so `emis`
          // can read and replace it. On a retry, the second call receives whatever the first call
          // left there, not the original request value.
          string matchedList = request.MatchedList;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetMatchedPatient at " + this.currentTime());
              this.emis.GetMatchedPatient(this.getEMISSession(), request.MatchTerm, ref matchedList, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetMatchedPatient(this.getEMISSession(true), request.MatchTerm, ref matchedList, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetMatchedPatient with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new MatchedPatientResponse {});
          }

          Console.WriteLine("Replying to GetMatchedPatient at " + this.currentTime());
          return Task.FromResult(new MatchedPatientResponse {
              MatchedList = matchedList,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Forwards `SlotID`, `PatientID` and `Status`. As in the other handlers, outcome 2 leads to
      /// the same call being sent again with a new session.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.AppointmentStatusExResponse> SetAppointmentStatusEx(EMISGRPC.AppointmentStatusExRequest request, Grpc.Core.ServerCallContext context)
      {
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received SetAppointmentStatusEx at " + this.currentTime());
              this.emis.SetAppointmentStatusEx(this.getEMISSession(), request.SlotID, request.PatientID, request.Status, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.SetAppointmentStatusEx(this.getEMISSession(true), request.SlotID, request.PatientID, request.Status, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to SetAppointmentStatusEx with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new AppointmentStatusExResponse {});
          }

          Console.WriteLine("Replying to SetAppointmentStatusEx at " + this.currentTime());
          return Task.FromResult(new AppointmentStatusExResponse {
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Same shape as `GetAppointmentSessions`, with `PatientID` in place of site and slot type,
      /// and the date range passed unchanged.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.PatientAppointmentsResponse> GetPatientAppointments(EMISGRPC.PatientAppointmentsRequest request, Grpc.Core.ServerCallContext context)
      {
          string patientAppointments;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received GetPatientAppointments at " + this.currentTime());
              this.emis.GetPatientAppointments(this.getEMISSession(), request.PatientID, request.StartDate, request.EndDate, out patientAppointments, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.GetPatientAppointments(this.getEMISSession(true), request.PatientID, request.StartDate, request.EndDate, out patientAppointments, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to GetPatientAppointments with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new PatientAppointmentsResponse {});
          }

          Console.WriteLine("Replying to GetPatientAppointments at " + this.currentTime());
          return Task.FromResult(new PatientAppointmentsResponse {
              PatientAppointments = patientAppointments,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Forwards `SlotID` and `PatientID`. The reply carries no data beyond error, outcome and
      /// session.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.CancelAppointmentResponse> CancelAppointment(EMISGRPC.CancelAppointmentRequest request, Grpc.Core.ServerCallContext context)
      {
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received CancelAppointment at " + this.currentTime());
              this.emis.CancelAppointment(this.getEMISSession(), request.SlotID, request.PatientID, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.CancelAppointment(this.getEMISSession(true), request.SlotID, request.PatientID, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to CancelAppointment with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new CancelAppointmentResponse {});
          }

          Console.WriteLine("Replying to CancelAppointment at " + this.currentTime());
          return Task.FromResult(new CancelAppointmentResponse {
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      /// <summary>
      /// Like `GetCurrentPatient`, logs the outcome and error before retrying. It also writes a
      /// second arrival line without the session.
      /// </summary>
      public override System.Threading.Tasks.Task<EMISGRPC.BookAppointmentResponse> BookAppointment(EMISGRPC.BookAppointmentRequest request, Grpc.Core.ServerCallContext context)
      {
          string slot;
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received BookAppointment at " + this.currentTime());
              Console.WriteLine("BookAppointment at " + this.currentTime());
              // `Reason`, `BookedBy` and `BookingNote` go to `emis` after `SlotID` and
              // `PatientID`. The slot comes back as a string for the reply's `Slot` field.
              this.emis.BookAppointment(this.getEMISSession(), request.SlotID, request.PatientID, request.Reason, request.BookedBy, request.BookingNote, out slot, out error, out outcome);
              if (outcome == 2)
              {
                  Console.WriteLine("Access denied at " + this.currentTime() + " " + outcome.ToString() + error);
                  this.emis.BookAppointment(this.getEMISSession(true), request.SlotID, request.PatientID, request.Reason, request.BookedBy, request.BookingNote, out slot, out error, out outcome);
              }
          } catch (Exception err) {
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to BookAppointment with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new BookAppointmentResponse {});
          }

          Console.WriteLine("Replying to BookAppointment at " + this.currentTime());
          return Task.FromResult(new BookAppointmentResponse {
              Slot = slot,
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
      public override System.Threading.Tasks.Task<EMISGRPC.FileRecordResponse> FileRecord(EMISGRPC.FileRecordRequest request, Grpc.Core.ServerCallContext context)
      {
          string error;
          int outcome;
          try {
              Console.WriteLine("[" + this.getEMISSession() + "] Received FileRecord at " + this.currentTime());
              // `request.ApiPassword` comes with each request and is separate from the
              // `ApiPassword` field used at logon. `AttachmentPath` is passed as a plain string;
              // nothing in this handler opens or reads a file.
              this.emis.FileRecord(this.getEMISSession(), request.ApiPassword, request.PatientID, request.MedicalRecord, request.AttachmentPath, out error, out outcome);
              if (outcome == 2)
              {
                  this.emis.FileRecord(this.getEMISSession(true), request.ApiPassword, request.PatientID, request.MedicalRecord, request.AttachmentPath, out error, out outcome);
              }
          } catch (Exception err) {
              // A failure in the logon or in either attempt lands here. The `error` and `outcome`
              // from a completed first attempt are then not sent to the client.
              context.Status = new Grpc.Core.Status(StatusCode.FailedPrecondition, err.Message);
              Console.WriteLine("Replying to FileRecord with an error at " + this.currentTime() + " with error " + err.Message);
              return Task.FromResult(new FileRecordResponse {});
          }

          Console.WriteLine("Replying to FileRecord at " + this.currentTime());
          return Task.FromResult(new FileRecordResponse {
              Error = error,
              Outcome = outcome,
              SessionID = this.getEMISSession()
          });
      }
    }
}
