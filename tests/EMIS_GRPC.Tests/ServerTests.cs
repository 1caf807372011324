/*
 * Runs the server scenarios against one shared `EmisServer`, which xUnit creates once for the
 * class through `IClassFixture`. Bookings, statuses and the current patient therefore persist on
 * the server from one test to the next. The `Book` and `Appointments` helpers wrap the booking
 * call and the patient-appointment query. The final theory does not use the fixture; it starts a
 * fresh process for each case through `EmisServer.Run` and checks the start failures.
 */
using System;
using System.IO;
using EMISGRPC;
using Xunit;

namespace EMIS_GRPC.Tests
{
    // The 14 calls through the started program and the stand-in component. Each test uses its own
    // patients and slots, so the order of the tests does not matter.
    public class ServerTests : IClassFixture<EmisServer>
    {
        /// <summary>
        /// The dates are computed once per class in yyyy-MM-dd form, and `NextWeek` is seven days
        /// ahead, so 2 March gives a window from 2 March to 9 March.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        private static readonly string NextWeek = DateTime.Today.AddDays(7).ToString("yyyy-MM-dd");
        private readonly EmisServer server;

        public ServerTests(EmisServer server)
        {
            this.server = server;
        }

        private BookAppointmentResponse Book(int slotID, string patientID)
        {
            // `Reason` and `BookedBy` are fixed, so the tests vary only the slot and the patient.
            return server.Call<BookAppointmentRequest, BookAppointmentResponse>("BookAppointment",
                new BookAppointmentRequest { SlotID = slotID, PatientID = patientID, Reason = "Review", BookedBy = "Reception" });
        }

        private string Appointments(string patientID)
        {
            // Returns the raw appointments text for the patient over the `Today` to `NextWeek`
            // window.
            return server.Call<PatientAppointmentsRequest, PatientAppointmentsResponse>("GetPatientAppointments",
                new PatientAppointmentsRequest { PatientID = patientID, StartDate = Today, EndDate = NextWeek }).PatientAppointments;
        }

        [Fact]
        public void SwapPatientSetsTheCurrentPatient()
        {
            var swap = server.Call<SwapPatientRequest, SwapPatientResponse>("SwapPatient", new SwapPatientRequest { PatientID = 1003 });
            var current = server.Call<CurrentPatientRequest, CurrentPatientResponse>("GetCurrentPatient", new CurrentPatientRequest());

            // An outcome of 1 means success throughout these tests.
            Assert.Equal(1, swap.Outcome);
            Assert.NotEqual("", swap.SessionID);
            // Comparing a tuple checks the patient and the outcome together, so a failure shows
            // both values.
            Assert.Equal((1003, 1), (current.PatientID, current.Outcome));
        }

        [Fact]
        public void CurrentUserAndOrganisationNameTheCdbAndSupplier()
        {
            var user = server.Call<CurrentUserRequest, CurrentUserResponse>("GetCurrentUser", new CurrentUserRequest());
            var organisation = server.Call<GetOrganisationV2Request, GetOrganisationV2Response>("GetOrganisationV2", new GetOrganisationV2Request());

            // The Cdb is the first start argument, 28824, that the fixture passed.
            Assert.Contains("Cdb=\"28824\" SupplierId=\"DEV_SUPPLIER_ID_1\"", user.UserDetails);
            Assert.Contains("Cdb=\"28824\" SupplierId=\"DEV_SUPPLIER_ID_1\" Host=\"203.0.113.10\"", organisation.Organisation);
        }

        [Fact]
        public void PatientDemographicsReadThePatient()
        {
            var response = server.Call<PatientDemographicsRequest, PatientDemographicsResponse>("GetPatientDemographics", new PatientDemographicsRequest { PatientID = 1002 });

            Assert.Contains("Id=\"1002\" Forename=\"Bob\" Surname=\"Jones\"", response.DemographicRecord);
        }

        [Fact]
        public void MatchedPatientListsThePatientsThatMatchTheTerm()
        {
            var response = server.Call<MatchedPatientRequest, MatchedPatientResponse>("GetMatchedPatient", new MatchedPatientRequest { MatchTerm = "smith" });

            // The term "smith" matches patients 1001 and 1003 but not 1002, which is Bob Jones.
            Assert.Contains("Id=\"1001\"", response.MatchedList);
            Assert.Contains("Id=\"1003\"", response.MatchedList);
            Assert.DoesNotContain("Id=\"1002\"", response.MatchedList);
        }

        [Fact]
        public void AppointmentSessionsAreFilteredBySiteSlotTypeAndDates()
        {
            var response = server.Call<AppointmentSessionsRequest, AppointmentSessionsResponse>("GetAppointmentSessions",
                new AppointmentSessionsRequest { AppSite = 1, SlotType = "Routine", StartDate = Today, EndDate = NextWeek });

            // Sessions 1 and 4 pass the site, slot type and date filter; sessions 2 and 3 must be
            // excluded.
            Assert.Contains("Id=\"1\"", response.AppointmentSessions);
            Assert.Contains("Id=\"4\"", response.AppointmentSessions);
            Assert.DoesNotContain("Id=\"2\"", response.AppointmentSessions);
            Assert.DoesNotContain("Id=\"3\"", response.AppointmentSessions);
        }

        [Fact]
        public void SlotsForSessionListTheSessionsSlots()
        {
            var response = server.Call<SlotsForSessionRequest, SlotsForSessionResponse>("GetSlotsForSession", new SlotsForSessionRequest { AppointmentSessionID = 3 });

            // Splitting on "<Slot " gives one more piece than there are slots, so four slots give
            // five pieces. Bookings made in other tests in session 3 do not change this count.
            Assert.Equal(4, response.SlotsForSession.Split("<Slot ").Length - 1);
            Assert.Contains("Id=\"304\" Session=\"3\"", response.SlotsForSession);
        }

        [Fact]
        public void BookedAppointmentShowsInPatientAppointmentsAndBookedPatients()
        {
            var booked = Book(302, "1002");
            var bookedPatients = server.Call<BookedPatientsRequest, BookedPatientsResponse>("GetBookedPatients", new BookedPatientsRequest { Within = 1, Before = 0 });

            // `booked.Slot` echoes the booked slot back, and the same slot then appears both in
            // the patient's appointments and in the booked list.
            Assert.Equal(1, booked.Outcome);
            Assert.Contains("Id=\"302\"", booked.Slot);
            Assert.Contains("Id=\"302\"", Appointments("1002"));
            Assert.Contains("Id=\"302\" Session=\"3\"", bookedPatients.Booked);
        }

        [Fact]
        public void BookingATakenSlotAnswersAnError()
        {
            // The first booking's result is ignored; only the second one, for the same slot, is
            // checked, and it must return outcome 3 with the exact message.
            Book(102, "1001");
            var second = Book(102, "1002");

            Assert.Equal(3, second.Outcome);
            Assert.Equal("Slot 102 is already booked", second.Error);
        }

        [Fact]
        public void CancelledAppointmentFreesTheSlot()
        {
            Book(303, "1001");
            var cancel = server.Call<CancelAppointmentRequest, CancelAppointmentResponse>("CancelAppointment", new CancelAppointmentRequest { SlotID = 303, PatientID = "1001" });
            var slots = server.Call<SlotsForSessionRequest, SlotsForSessionResponse>("GetSlotsForSession", new SlotsForSessionRequest { AppointmentSessionID = 3 });

            Assert.Equal(1, cancel.Outcome);
            // Slot 303 starts tomorrow at 09:30 and must be listed as free again after the
            // cancellation.
            Assert.Contains("Id=\"303\" Session=\"3\" Start=\"" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 09:30\" Free=\"true\"", slots.SlotsForSession);
        }

        [Fact]
        public void AppointmentStatusShowsInPatientAppointments()
        {
            Book(401, "1003");
            // The status value 5 is stored on the booking and read back through the patient's
            // appointments.
            var status = server.Call<AppointmentStatusExRequest, AppointmentStatusExResponse>("SetAppointmentStatusEx", new AppointmentStatusExRequest { SlotID = 401, PatientID = "1003", Status = 5 });

            Assert.Equal(1, status.Outcome);
            Assert.Contains("PatientId=\"1003\" Status=\"5\"", Appointments("1003"));
        }

        [Fact]
        public void FileRecordNeedsAnExistingAttachment()
        {
            // `GetTempFileName` creates an empty file, so the first call gets a path that exists.
            // Deleting the file before the second call makes the same path missing, which gives
            // outcome 3.
            string attachment = Path.GetTempFileName();
            var filed = server.Call<FileRecordRequest, FileRecordResponse>("FileRecord", new FileRecordRequest { PatientID = "1001", MedicalRecord = "Seen today", AttachmentPath = attachment });
            File.Delete(attachment);
            var missing = server.Call<FileRecordRequest, FileRecordResponse>("FileRecord", new FileRecordRequest { PatientID = "1001", MedicalRecord = "Seen today", AttachmentPath = attachment });

            Assert.Equal(1, filed.Outcome);
            Assert.Equal(3, missing.Outcome);
        }

        /// <summary>
        /// Each case starts its own process: an unknown CDB and region pair, a port that is not a
        /// number, and too few arguments. Each case must print the given message first and exit
        /// with code 1.
        /// </summary>
        [Theory]
        [InlineData("RuntimeException: [System.Collections.Generic.KeyNotFoundException] thrown on startup. The provided CDB or region does not match any known configurations.", "12345", "Scotland", "50051")]
        [InlineData("RuntimeException: [System.FormatException] thrown on startup.", "28824", "England", "port")]
        [InlineData("RuntimeException: [System.IndexOutOfRangeException] thrown on startup.", "28824", "England")]
        public void StartErrorsEndWithExitCodeOne(string message, params string[] args)
        {
            var (exitCode, output) = EmisServer.Run(args);

            Assert.Equal(1, exitCode);
            Assert.StartsWith(message, output);
        }
    }
}
