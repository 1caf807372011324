#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace EMISGRPC {

  /// <summary>Holder for reflection information generated from emis.proto</summary>
  public static partial class EmisReflection {

    #region Descriptor
    /// <summary>File descriptor for emis.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // C# runs the static constructor before the first access to any static member, so outside
      // callers never see this value unset. If that constructor threw, for example on malformed
      // base64, this access and every later one raise TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor assigns this once, and nothing else in the class writes it. That
    /// makes the descriptor a single shared instance for the whole process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The steps run in a fixed order. The bytes must be decoded before FromGeneratedCode can parse
    /// them, and the descriptor must exist before the getter returns it. A failure anywhere here
    /// leaves the class unusable for the rest of the process, because the runtime does not retry a
    /// static constructor that threw.
    /// </summary>
    static EmisReflection() {
      // The fragments are joined into one string before decoding. Only the joined string is the
      // intended base64 input, and the splits between fragments carry no meaning of their own. If
      // a fragment is edited, dropped or reordered, decoding either throws FormatException or
      // yields bytes that FromGeneratedCode cannot parse as a descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgplbWlzLnByb3RvEghFTUlTR1JQQyIXChVDdXJyZW50UGF0aWVudFJlcXVl",
            "c3QiXgoWQ3VycmVudFBhdGllbnRSZXNwb25zZRIRCglwYXRpZW50SUQYASAB",
            "KAUSDQoFZXJyb3IYAiABKAkSDwoHb3V0Y29tZRgDIAEoBRIRCglzZXNzaW9u",
            "SUQYBCABKAkiFAoSQ3VycmVudFVzZXJSZXF1ZXN0Il0KE0N1cnJlbnRVc2Vy",
            "UmVzcG9uc2USEwoLdXNlckRldGFpbHMYASABKAkSDQoFZXJyb3IYAiABKAkS",
            "DwoHb3V0Y29tZRgDIAEoBRIRCglzZXNzaW9uSUQYBCABKAkiNgoWU2xvdHNG",
            "b3JTZXNzaW9uUmVxdWVzdBIcChRhcHBvaW50bWVudFNlc3Npb25JRBgBIAEo",
            "BSJlChdTbG90c0ZvclNlc3Npb25SZXNwb25zZRIXCg9zbG90c0ZvclNlc3Np",
            "b24YASABKAkSDQoFZXJyb3IYAiABKAkSDwoHb3V0Y29tZRgDIAEoBRIRCglz",
            "ZXNzaW9uSUQYBCABKAkiYwoaQXBwb2ludG1lbnRTZXNzaW9uc1JlcXVlc3QS",
            "DwoHYXBwU2l0ZRgBIAEoBRIQCghzbG90VHlwZRgCIAEoCRIRCglzdGFydERh",
            "dGUYAyABKAkSDwoHZW5kRGF0ZRgEIAEoCSJtChtBcHBvaW50bWVudFNlc3Np",
            "b25zUmVzcG9uc2USGwoTYXBwb2ludG1lbnRTZXNzaW9ucxgBIAEoCRINCgVl",
            "cnJvchgCIAEoCRIPCgdvdXRjb21lGAMgASgFEhEKCXNlc3Npb25JRBgEIAEo",
            "CSIvChpQYXRpZW50RGVtb2dyYXBoaWNzUmVxdWVzdBIRCglwYXRpZW50SUQY",
            "ASABKAUiawobUGF0aWVudERlbW9ncmFwaGljc1Jlc3BvbnNlEhkKEWRlbW9n",
            "cmFwaGljUmVjb3JkGAEgASgJEg0KBWVycm9yGAIgASgJEg8KB291dGNvbWUY",
            "AyABKAUSEQoJc2Vzc2lvbklEGAQgASgJIicKElN3YXBQYXRpZW50UmVxdWVz",
            "dBIRCglwYXRpZW50SUQYASABKAUiSAoTU3dhcFBhdGllbnRSZXNwb25zZRIN",
            "CgVlcnJvchgBIAEoCRIPCgdvdXRjb21lGAIgASgFEhEKCXNlc3Npb25JRBgD",
            "IAEoCSI3ChVCb29rZWRQYXRpZW50c1JlcXVlc3QSDgoGd2l0aGluGAEgASgF",
            "Eg4KBmJlZm9yZRgCIAEoBSJbChZCb29rZWRQYXRpZW50c1Jlc3BvbnNlEg4K",
            "BmJvb2tlZBgBIAEoCRINCgVlcnJvchgCIAEoCRIPCgdvdXRjb21lGAMgASgF",
            "EhEKCXNlc3Npb25JRBgEIAEoCSI/ChVNYXRjaGVkUGF0aWVudFJlcXVlc3QS",
            "EQoJbWF0Y2hUZXJtGAEgASgJEhMKC21hdGNoZWRMaXN0GAIgASgJImAKFk1h",
            "dGNoZWRQYXRpZW50UmVzcG9uc2USEwoLbWF0Y2hlZExpc3QYASABKAkSDQoF",
            "ZXJyb3IYAiABKAkSDwoHb3V0Y29tZRgDIAEoBRIRCglzZXNzaW9uSUQYBCAB",
            "KAkiTwoaQXBwb2ludG1lbnRTdGF0dXNFeFJlcXVlc3QSDgoGc2xvdElEGAEg",
            "ASgFEhEKCXBhdGllbnRJRBgCIAEoCRIOCgZzdGF0dXMYAyABKAUiUAobQXBw",
            "b2ludG1lbnRTdGF0dXNFeFJlc3BvbnNlEg0KBWVycm9yGAEgASgJEg8KB291",
            "dGNvbWUYAiABKAUSEQoJc2Vzc2lvbklEGAMgASgJIlMKGlBhdGllbnRBcHBv",
            "aW50bWVudHNSZXF1ZXN0EhEKCXBhdGllbnRJRBgBIAEoCRIRCglzdGFydERh",
            "dGUYAiABKAkSDwoHZW5kRGF0ZRgDIAEoCSJtChtQYXRpZW50QXBwb2ludG1l",
            "bnRzUmVzcG9uc2USGwoTcGF0aWVudEFwcG9pbnRtZW50cxgBIAEoCRINCgVl",
            "cnJvchgCIAEoCRIPCgdvdXRjb21lGAMgASgFEhEKCXNlc3Npb25JRBgEIAEo",
            "CSI9ChhDYW5jZWxBcHBvaW50bWVudFJlcXVlc3QSDgoGc2xvdElEGAEgASgF",
            "EhEKCXBhdGllbnRJRBgCIAEoCSJOChlDYW5jZWxBcHBvaW50bWVudFJlc3Bv",
            "bnNlEg0KBWVycm9yGAEgASgJEg8KB291dGNvbWUYAiABKAUSEQoJc2Vzc2lv",
            "bklEGAMgASgJInIKFkJvb2tBcHBvaW50bWVudFJlcXVlc3QSDgoGc2xvdElE",
            "GAEgASgFEhEKCXBhdGllbnRJRBgCIAEoCRIOCgZyZWFzb24YAyABKAkSEAoI",
            "Ym9va2VkQnkYBCABKAkSEwoLYm9va2luZ05vdGUYBSABKAkiWgoXQm9va0Fw",
            "cG9pbnRtZW50UmVzcG9uc2USDAoEc2xvdBgBIAEoCRINCgVlcnJvchgCIAEo",
            "CRIPCgdvdXRjb21lGAMgASgFEhEKCXNlc3Npb25JRBgEIAEoCSJ9ChFGaWxl",
            "UmVjb3JkUmVxdWVzdBIRCglzZXNzaW9uSUQYASABKAkSEwoLYXBpUGFzc3dv",
            "cmQYAiABKAkSEQoJcGF0aWVudElEGAMgASgJEhUKDW1lZGljYWxSZWNvcmQY",
            "BCABKAkSFgoOYXR0YWNobWVudFBhdGgYBSABKAkiRwoSRmlsZVJlY29yZFJl",
            "c3BvbnNlEg0KBWVycm9yGAEgASgJEg8KB291dGNvbWUYAiABKAUSEQoJc2Vz",
            "c2lvbklEGAMgASgJIhoKGEdldE9yZ2FuaXNhdGlvblYyUmVxdWVzdCJkChlH",
            "ZXRPcmdhbmlzYXRpb25WMlJlc3BvbnNlEhQKDG9yZ2FuaXNhdGlvbhgBIAEo",
            "CRINCgVlcnJvchgCIAEoCRIPCgdvdXRjb21lGAMgASgFEhEKCXNlc3Npb25J",
            "RBgEIAEoCTKZCgoERU1JUxJYChFHZXRDdXJyZW50UGF0aWVudBIfLkVNSVNH",
            "UlBDLkN1cnJlbnRQYXRpZW50UmVxdWVzdBogLkVNSVNHUlBDLkN1cnJlbnRQ",
            "YXRpZW50UmVzcG9uc2UiABJPCg5HZXRDdXJyZW50VXNlchIcLkVNSVNHUlBD",
            "LkN1cnJlbnRVc2VyUmVxdWVzdBodLkVNSVNHUlBDLkN1cnJlbnRVc2VyUmVz",
            "cG9uc2UiABJbChJHZXRTbG90c0ZvclNlc3Npb24SIC5FTUlTR1JQQy5TbG90",
            "c0ZvclNlc3Npb25SZXF1ZXN0GiEuRU1JU0dSUEMuU2xvdHNGb3JTZXNzaW9u",
            "UmVzcG9uc2UiABJnChZHZXRBcHBvaW50bWVudFNlc3Npb25zEiQuRU1JU0dS",
            "UEMuQXBwb2ludG1lbnRTZXNzaW9uc1JlcXVlc3QaJS5FTUlTR1JQQy5BcHBv",
            "aW50bWVudFNlc3Npb25zUmVzcG9uc2UiABJnChZHZXRQYXRpZW50RGVtb2dy",
            "YXBoaWNzEiQuRU1JU0dSUEMuUGF0aWVudERlbW9ncmFwaGljc1JlcXVlc3Qa",
            "JS5FTUlTR1JQQy5QYXRpZW50RGVtb2dyYXBoaWNzUmVzcG9uc2UiABJMCgtT",
            "d2FwUGF0aWVudBIcLkVNSVNHUlBDLlN3YXBQYXRpZW50UmVxdWVzdBodLkVN",
            "SVNHUlBDLlN3YXBQYXRpZW50UmVzcG9uc2UiABJYChFHZXRCb29rZWRQYXRp",
            "ZW50cxIfLkVNSVNHUlBDLkJvb2tlZFBhdGllbnRzUmVxdWVzdBogLkVNSVNH",
            "UlBDLkJvb2tlZFBhdGllbnRzUmVzcG9uc2UiABJYChFHZXRNYXRjaGVkUGF0",
            "aWVudBIfLkVNSVNHUlBDLk1hdGNoZWRQYXRpZW50UmVxdWVzdBogLkVNSVNH",
            "UlBDLk1hdGNoZWRQYXRpZW50UmVzcG9uc2UiABJnChZTZXRBcHBvaW50bWVu",
            "dFN0YXR1c0V4EiQuRU1JU0dSUEMuQXBwb2ludG1lbnRTdGF0dXNFeFJlcXVl",
            "c3QaJS5FTUlTR1JQQy5BcHBvaW50bWVudFN0YXR1c0V4UmVzcG9uc2UiABJn",
            "ChZHZXRQYXRpZW50QXBwb2ludG1lbnRzEiQuRU1JU0dSUEMuUGF0aWVudEFw",
            "cG9pbnRtZW50c1JlcXVlc3QaJS5FTUlTR1JQQy5QYXRpZW50QXBwb2ludG1l",
            "bnRzUmVzcG9uc2UiABJeChFDYW5jZWxBcHBvaW50bWVudBIiLkVNSVNHUlBD",
            "LkNhbmNlbEFwcG9pbnRtZW50UmVxdWVzdBojLkVNSVNHUlBDLkNhbmNlbEFw",
            "cG9pbnRtZW50UmVzcG9uc2UiABJYCg9Cb29rQXBwb2ludG1lbnQSIC5FTUlT",
            "R1JQQy5Cb29rQXBwb2ludG1lbnRSZXF1ZXN0GiEuRU1JU0dSUEMuQm9va0Fw",
            "cG9pbnRtZW50UmVzcG9uc2UiABJJCgpGaWxlUmVjb3JkEhsuRU1JU0dSUEMu",
            "RmlsZVJlY29yZFJlcXVlc3QaHC5FTUlTR1JQQy5GaWxlUmVjb3JkUmVzcG9u",
            "c2UiABJeChFHZXRPcmdhbmlzYXRpb25WMhIiLkVNSVNHUlBDLkdldE9yZ2Fu",
            "aXNhdGlvblYyUmVxdWVzdBojLkVNSVNHUlBDLkdldE9yZ2FuaXNhdGlvblYy",
            "UmVzcG9uc2UiAGIGcHJvdG8z"));
      // The empty dependency array means this descriptor imports no other proto file. The two
      // leading nulls say there are no file-level enums and no extensions. Each inner entry passes
      // the CLR type, its static Parser and its property names, followed by nulls for oneofs,
      // nested enums, extensions and nested types. The entries are matched to message descriptors
      // by position, and the names in each array are matched to fields in order. Reordering
      // entries or names would therefore bind properties to the wrong fields, or make construction
      // fail. Request types without fields, such as CurrentPatientRequest, CurrentUserRequest and
      // GetOrganisationV2Request, pass null for their property names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.CurrentPatientRequest), global::EMISGRPC.CurrentPatientRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.CurrentPatientResponse), global::EMISGRPC.CurrentPatientResponse.Parser, new[]{ "PatientID", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.CurrentUserRequest), global::EMISGRPC.CurrentUserRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.CurrentUserResponse), global::EMISGRPC.CurrentUserResponse.Parser, new[]{ "UserDetails", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.SlotsForSessionRequest), global::EMISGRPC.SlotsForSessionRequest.Parser, new[]{ "AppointmentSessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.SlotsForSessionResponse), global::EMISGRPC.SlotsForSessionResponse.Parser, new[]{ "SlotsForSession", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.AppointmentSessionsRequest), global::EMISGRPC.AppointmentSessionsRequest.Parser, new[]{ "AppSite", "SlotType", "StartDate", "EndDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.AppointmentSessionsResponse), global::EMISGRPC.AppointmentSessionsResponse.Parser, new[]{ "AppointmentSessions", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.PatientDemographicsRequest), global::EMISGRPC.PatientDemographicsRequest.Parser, new[]{ "PatientID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.PatientDemographicsResponse), global::EMISGRPC.PatientDemographicsResponse.Parser, new[]{ "DemographicRecord", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.SwapPatientRequest), global::EMISGRPC.SwapPatientRequest.Parser, new[]{ "PatientID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.SwapPatientResponse), global::EMISGRPC.SwapPatientResponse.Parser, new[]{ "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.BookedPatientsRequest), global::EMISGRPC.BookedPatientsRequest.Parser, new[]{ "Within", "Before" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.BookedPatientsResponse), global::EMISGRPC.BookedPatientsResponse.Parser, new[]{ "Booked", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.MatchedPatientRequest), global::EMISGRPC.MatchedPatientRequest.Parser, new[]{ "MatchTerm", "MatchedList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.MatchedPatientResponse), global::EMISGRPC.MatchedPatientResponse.Parser, new[]{ "MatchedList", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.AppointmentStatusExRequest), global::EMISGRPC.AppointmentStatusExRequest.Parser, new[]{ "SlotID", "PatientID", "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.AppointmentStatusExResponse), global::EMISGRPC.AppointmentStatusExResponse.Parser, new[]{ "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.PatientAppointmentsRequest), global::EMISGRPC.PatientAppointmentsRequest.Parser, new[]{ "PatientID", "StartDate", "EndDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.PatientAppointmentsResponse), global::EMISGRPC.PatientAppointmentsResponse.Parser, new[]{ "PatientAppointments", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.CancelAppointmentRequest), global::EMISGRPC.CancelAppointmentRequest.Parser, new[]{ "SlotID", "PatientID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.CancelAppointmentResponse), global::EMISGRPC.CancelAppointmentResponse.Parser, new[]{ "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.BookAppointmentRequest), global::EMISGRPC.BookAppointmentRequest.Parser, new[]{ "SlotID", "PatientID", "Reason", "BookedBy", "BookingNote" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.BookAppointmentResponse), global::EMISGRPC.BookAppointmentResponse.Parser, new[]{ "Slot", "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.FileRecordRequest), global::EMISGRPC.FileRecordRequest.Parser, new[]{ "SessionID", "ApiPassword", "PatientID", "MedicalRecord", "AttachmentPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.FileRecordResponse), global::EMISGRPC.FileRecordResponse.Parser, new[]{ "Error", "Outcome", "SessionID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.GetOrganisationV2Request), global::EMISGRPC.GetOrganisationV2Request.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EMISGRPC.GetOrganisationV2Response), global::EMISGRPC.GetOrganisationV2Response.Parser, new[]{ "Organisation", "Error", "Outcome", "SessionID" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
