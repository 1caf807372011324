// A stand-in for the clinical system's patient access component (ProgID EM_PACC.PatientAccess),
// which these machines lack. It holds only the members that EMISImpl calls, works in memory and
// connects to nothing: the host address it is given is only recorded. It starts with a few
// patients and a small diary of appointment sessions and slots, dated from the day it starts.
// Outcomes: InitializeWithID answers 4 and a new session id; the other calls answer 1 when done,
// 2 with "Access denied" for a session id that it did not issue, and 3 with an error for bad input.
// Where EM_PACC_API_USER and EM_PACC_API_PASSWORD are set when it is created, those API credentials
// are required: InitializeWithID answers 1, only Logon with them issues a session id, and FileRecord
// answers 2 for another API password.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EM_PACC
{
    public class PatientAccess
    {
        private record Patient(int Id, string Forename, string Surname, DateTime DateOfBirth, string NhsNumber);

        private record AppointmentSession(int Id, int Site, string SlotType, DateTime Start);

        private class Slot
        {
            public int Id;
            public AppointmentSession Session;
            public DateTime Start;
            public string PatientId = "", Reason = "", BookedBy = "", BookingNote = "";
            public int Status;
        }

        private readonly List<Patient> patients = new List<Patient>
        {
            new Patient(1001, "Alice", "Smith", new DateTime(1980, 2, 14), "9990000018"),
            new Patient(1002, "Bob", "Jones", new DateTime(1975, 7, 1), "9990000026"),
            new Patient(1003, "Carol", "Smithson", new DateTime(2001, 11, 30), "9990000034")
        };

        private readonly List<AppointmentSession> diary = new List<AppointmentSession>();
        private readonly List<Slot> slots = new List<Slot>();
        private readonly List<(int PatientId, string MedicalRecord, string AttachmentPath)> records = new List<(int, string, string)>();
        private readonly HashSet<string> issuedSessions = new HashSet<string>();
        private readonly string apiUsername = Environment.GetEnvironmentVariable("EM_PACC_API_USER") ?? "";
        private readonly string apiPassword = Environment.GetEnvironmentVariable("EM_PACC_API_PASSWORD") ?? "";
        private string host = "", cdb = "", supplierId = "", userName = "";
        private int currentPatientId;

        public PatientAccess()
        {
            DateTime today = DateTime.Today;
            diary.Add(new AppointmentSession(1, 1, "Routine", today.AddHours(9)));
            diary.Add(new AppointmentSession(2, 1, "Urgent", today.AddHours(14)));
            diary.Add(new AppointmentSession(3, 2, "Routine", today.AddDays(1).AddHours(9)));
            diary.Add(new AppointmentSession(4, 1, "Routine", today.AddDays(7).AddHours(9)));
            foreach (AppointmentSession session in diary)
            {
                for (int n = 1; n <= 4; n++)
                {
                    slots.Add(new Slot { Id = session.Id * 100 + n, Session = session, Start = session.Start.AddMinutes(15 * (n - 1)) });
                }
            }
        }

        public void InitializeWithID(int mode, string host, string user, string password, string cdb, string supplierId, out int credentialsOutcome, out string error1, out string sourceSystem, out string userName, out string error2, out int logonOutcome, out string sessionId)
        {
            this.host = host;
            this.cdb = cdb;
            this.supplierId = supplierId;
            this.userName = userName = Environment.UserName;
            sourceSystem = GetType().FullName;
            error1 = "";
            if (LogonRequired)
            {
                sessionId = "";
                credentialsOutcome = logonOutcome = 1;
                error2 = "A logon with the API credentials is needed";
            }
            else
            {
                sessionId = NewSession();
                credentialsOutcome = logonOutcome = 4;
                error2 = "";
            }
        }

        public void Logon(string userName, string apiUsername, string apiPassword, ref string sessionId, out string error, out int outcome)
        {
            bool valid = LogonRequired && apiUsername == this.apiUsername && apiPassword == this.apiPassword;
            if (valid)
            {
                sessionId = NewSession();
            }
            error = valid ? "" : "Wrong API username or password";
            outcome = valid ? 1 : 3;
        }

        public void GetCurrentPatientID(string sessionId, out int patientId, out string error, out int outcome)
        {
            Answer(sessionId, () => "", out error, out outcome);
            patientId = outcome == 1 ? currentPatientId : 0;
        }

        public void SwapPatient(string sessionId, int patientId, out string error, out int outcome)
        {
            Answer(sessionId, () => { currentPatientId = FindPatient(patientId.ToString()).Id; return ""; }, out error, out outcome);
        }

        public void GetCurrentUser(string sessionId, out string userDetails, out string error, out int outcome)
        {
            userDetails = Answer(sessionId, () => new XElement("User", new XAttribute("Name", userName), new XAttribute("Cdb", cdb), new XAttribute("SupplierId", supplierId)).ToString(), out error, out outcome);
        }

        public void GetOrganisationV2(string sessionId, out string organisation, out string error, out int outcome)
        {
            organisation = Answer(sessionId, () => new XElement("Organisation", new XAttribute("Cdb", cdb), new XAttribute("SupplierId", supplierId), new XAttribute("Host", host)).ToString(), out error, out outcome);
        }

        public void GetPatientDemographics(string sessionId, int patientId, out string demographicRecord, out string error, out int outcome)
        {
            demographicRecord = Answer(sessionId, () => PatientXml(FindPatient(patientId.ToString())).ToString(), out error, out outcome);
        }

        public void GetMatchedPatient(string sessionId, string matchTerm, ref string matchedList, out string error, out int outcome)
        {
            matchedList = Answer(sessionId, () =>
            {
                if (string.IsNullOrWhiteSpace(matchTerm))
                {
                    throw new ArgumentException("A match term is needed");
                }
                var matched = patients.Where(p => new[] { p.Forename, p.Surname, p.NhsNumber }.Any(s => s.Contains(matchTerm, StringComparison.OrdinalIgnoreCase)));
                return new XElement("Patients", matched.Select(PatientXml)).ToString();
            }, out error, out outcome);
        }

        public void GetAppointmentSessions(string sessionId, int appSite, string slotType, string startDate, string endDate, out string appointmentSessions, out string error, out int outcome)
        {
            appointmentSessions = Answer(sessionId, () =>
            {
                DateTime from = ParseDate(startDate), to = ParseDate(endDate);
                var found = diary.Where(s => s.Site == appSite && s.SlotType == slotType && s.Start.Date >= from && s.Start.Date <= to);
                return new XElement("Sessions", found.Select(s => new XElement("Session", new XAttribute("Id", s.Id), new XAttribute("Site", s.Site),
                    new XAttribute("SlotType", s.SlotType), new XAttribute("Start", s.Start.ToString("yyyy-MM-dd HH:mm"))))).ToString();
            }, out error, out outcome);
        }

        public void GetSlotsForSession(string sessionId, int appointmentSessionId, out string slotsForSession, out string error, out int outcome)
        {
            slotsForSession = Answer(sessionId, () =>
            {
                if (!diary.Any(s => s.Id == appointmentSessionId))
                {
                    throw new ArgumentException("No appointment session with id " + appointmentSessionId);
                }
                return SlotsXml("Slots", slots.Where(s => s.Session.Id == appointmentSessionId));
            }, out error, out outcome);
        }

        // Lists the booked slots from `before` days ago to `within` days ahead.
        public void GetBookedPatients(string sessionId, int within, int before, out string booked, out string error, out int outcome)
        {
            booked = Answer(sessionId, () => SlotsXml("Booked", slots.Where(s => s.PatientId != ""
                && s.Start.Date >= DateTime.Today.AddDays(-before) && s.Start.Date <= DateTime.Today.AddDays(within))), out error, out outcome);
        }

        public void GetPatientAppointments(string sessionId, string patientId, string startDate, string endDate, out string patientAppointments, out string error, out int outcome)
        {
            patientAppointments = Answer(sessionId, () =>
            {
                FindPatient(patientId);
                DateTime from = ParseDate(startDate), to = ParseDate(endDate);
                return SlotsXml("Appointments", slots.Where(s => s.PatientId == patientId && s.Start.Date >= from && s.Start.Date <= to));
            }, out error, out outcome);
        }

        public void BookAppointment(string sessionId, int slotId, string patientId, string reason, string bookedBy, string bookingNote, out string slot, out string error, out int outcome)
        {
            slot = Answer(sessionId, () =>
            {
                Slot found = FindSlot(slotId);
                FindPatient(patientId);
                if (found.PatientId != "")
                {
                    throw new ArgumentException("Slot " + slotId + " is already booked");
                }
                found.PatientId = patientId;
                found.Reason = reason;
                found.BookedBy = bookedBy;
                found.BookingNote = bookingNote;
                return SlotXml(found).ToString();
            }, out error, out outcome);
        }

        public void CancelAppointment(string sessionId, int slotId, string patientId, out string error, out int outcome)
        {
            Answer(sessionId, () =>
            {
                Slot found = BookedSlot(slotId, patientId);
                found.PatientId = found.Reason = found.BookedBy = found.BookingNote = "";
                found.Status = 0;
                return "";
            }, out error, out outcome);
        }

        public void SetAppointmentStatusEx(string sessionId, int slotId, string patientId, int status, out string error, out int outcome)
        {
            Answer(sessionId, () => { BookedSlot(slotId, patientId).Status = status; return ""; }, out error, out outcome);
        }

        public void FileRecord(string sessionId, string apiPassword, string patientId, string medicalRecord, string attachmentPath, out string error, out int outcome)
        {
            if (LogonRequired && apiPassword != this.apiPassword)
            {
                error = "Access denied";
                outcome = 2;
                return;
            }
            Answer(sessionId, () =>
            {
                int id = FindPatient(patientId).Id;
                if (attachmentPath != "" && !File.Exists(attachmentPath))
                {
                    throw new ArgumentException("No attachment at " + attachmentPath);
                }
                records.Add((id, medicalRecord, attachmentPath));
                return "";
            }, out error, out outcome);
        }

        // Runs a call for an issued session: its result with outcome 1, or outcome 3 and the error
        // where its input is bad.
        private string Answer(string sessionId, Func<string> call, out string error, out int outcome)
        {
            if (!issuedSessions.Contains(sessionId))
            {
                error = "Access denied";
                outcome = 2;
                return "";
            }
            try
            {
                string result = call();
                error = "";
                outcome = 1;
                return result;
            }
            catch (ArgumentException ex)
            {
                error = ex.Message;
                outcome = 3;
                return "";
            }
        }

        private bool LogonRequired
        {
            get { return apiUsername != "" && apiPassword != ""; }
        }

        private string NewSession()
        {
            string sessionId = Guid.NewGuid().ToString();
            issuedSessions.Add(sessionId);
            return sessionId;
        }

        private Patient FindPatient(string patientId)
        {
            return patients.FirstOrDefault(p => p.Id.ToString() == patientId) ?? throw new ArgumentException("No patient with id " + patientId);
        }

        private Slot FindSlot(int slotId)
        {
            return slots.FirstOrDefault(s => s.Id == slotId) ?? throw new ArgumentException("No slot with id " + slotId);
        }

        private Slot BookedSlot(int slotId, string patientId)
        {
            Slot found = FindSlot(slotId);
            return found.PatientId != "" && found.PatientId == patientId ? found : throw new ArgumentException("Slot " + slotId + " is not booked for patient " + patientId);
        }

        private static DateTime ParseDate(string text)
        {
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date.Date : throw new ArgumentException("Not a date: " + text);
        }

        private static XElement PatientXml(Patient p)
        {
            return new XElement("Patient", new XAttribute("Id", p.Id), new XAttribute("Forename", p.Forename), new XAttribute("Surname", p.Surname),
                new XAttribute("DateOfBirth", p.DateOfBirth.ToString("yyyy-MM-dd")), new XAttribute("NhsNumber", p.NhsNumber));
        }

        private static XElement SlotXml(Slot s)
        {
            return new XElement("Slot", new XAttribute("Id", s.Id), new XAttribute("Session", s.Session.Id), new XAttribute("Start", s.Start.ToString("yyyy-MM-dd HH:mm")),
                new XAttribute("Free", s.PatientId == ""), new XAttribute("PatientId", s.PatientId), new XAttribute("Status", s.Status),
                new XAttribute("Reason", s.Reason), new XAttribute("BookedBy", s.BookedBy), new XAttribute("BookingNote", s.BookingNote));
        }

        private static string SlotsXml(string name, IEnumerable<Slot> list)
        {
            return new XElement(name, list.Select(SlotXml)).ToString();
        }
    }
}
