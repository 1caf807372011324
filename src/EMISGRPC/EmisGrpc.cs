/*
 * The messages of EmisMessage are exposed as the gRPC service EMISGRPC.EMIS on a Grpc.Core server.
 * BindService pairs each method name with a Method and a handler of an EMISBase subclass. For each
 * call, the request bytes go to the request type's Parser, which fills the message through
 * MergeFrom. The handler's Task then yields the response, and ToByteArray encodes it through
 * CalculateSize and WriteTo. Every call is unary, and any handler that is not overridden answers
 * with StatusCode.Unimplemented.
 */
#pragma warning disable 1591
using pb = global::Google.Protobuf;
using grpc = global::Grpc.Core;
namespace EMISGRPC {

  /// <summary>The service EMISGRPC.EMIS of emis.proto: its server base and binding.</summary>
  public static partial class EMIS {
    /// <summary>
    /// This is joined with each method name into the path that clients call, such as
    /// /EMISGRPC.EMIS/GetCurrentPatient. It must match the service name that the clients use.
    /// </summary>
    static readonly string __ServiceName = "EMISGRPC.EMIS";

    /// <summary>
    /// A new marshaller is built on every call. ParseFrom makes an empty message and fills it
    /// through MergeFrom, so unknown or mistyped fields in a request are dropped rather than
    /// rejected.
    /// </summary>
    static grpc::Marshaller<T> __Marshaller<T>() where T : EmisMessage<T>, new() {
      return grpc::Marshallers.Create(message => pb::MessageExtensions.ToByteArray(message), EmisMessage<T>.Parser.ParseFrom);
    }

    /// <summary>
    /// The name given here, not the name of the handler, is what goes into the path. Every method
    /// is unary: one request message, one response message.
    /// </summary>
    static grpc::Method<TRequest, TResponse> __Method<TRequest, TResponse>(string name)
        where TRequest : EmisMessage<TRequest>, new() where TResponse : EmisMessage<TResponse>, new() {
      return new grpc::Method<TRequest, TResponse>(grpc::MethodType.Unary, __ServiceName, name, __Marshaller<TRequest>(), __Marshaller<TResponse>());
    }

    /// <summary>
    /// Each call builds a new exception with an empty detail. Grpc.Core sends the status of an
    /// RpcException thrown by a handler to the client.
    /// </summary>
    static grpc::RpcException __Unimplemented() {
      return new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
    }

    /// <summary>Base class for server-side implementations of EMIS</summary>
    public abstract partial class EMISBase {
      /// <summary>
      /// Derive from EMISBase and override the calls the server supports. Each default throws at
      /// once instead of returning a faulted Task, and the client sees Unimplemented either way.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<CurrentPatientResponse> GetCurrentPatient(CurrentPatientRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<CurrentUserResponse> GetCurrentUser(CurrentUserRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<SlotsForSessionResponse> GetSlotsForSession(SlotsForSessionRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<AppointmentSessionsResponse> GetAppointmentSessions(AppointmentSessionsRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<PatientDemographicsResponse> GetPatientDemographics(PatientDemographicsRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<SwapPatientResponse> SwapPatient(SwapPatientRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<BookedPatientsResponse> GetBookedPatients(BookedPatientsRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<MatchedPatientResponse> GetMatchedPatient(MatchedPatientRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<AppointmentStatusExResponse> SetAppointmentStatusEx(AppointmentStatusExRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<PatientAppointmentsResponse> GetPatientAppointments(PatientAppointmentsRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<CancelAppointmentResponse> CancelAppointment(CancelAppointmentRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<BookAppointmentResponse> BookAppointment(BookAppointmentRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      /// <summary>
      /// FileRecord has the same signature as the other calls, even though its request carries its
      /// own SessionID and ApiPassword. Any use of those two fields is up to the override.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<FileRecordResponse> FileRecord(FileRecordRequest request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }

      public virtual global::System.Threading.Tasks.Task<GetOrganisationV2Response> GetOrganisationV2(GetOrganisationV2Request request, grpc::ServerCallContext context) {
        throw __Unimplemented();
      }
    }

    /// <summary>Binds the 14 unary calls of EMIS to the methods of serviceImpl.</summary>
    public static grpc::ServerServiceDefinition BindService(EMISBase serviceImpl) {
      // The handlers are method groups bound to serviceImpl, so that one instance serves every
      // call of the service. Any state it keeps is shared by calls that run at the same time. If a
      // name string here differs from the one clients use, their call finds no handler and is
      // answered with Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method<CurrentPatientRequest, CurrentPatientResponse>("GetCurrentPatient"), serviceImpl.GetCurrentPatient)
          .AddMethod(__Method<CurrentUserRequest, CurrentUserResponse>("GetCurrentUser"), serviceImpl.GetCurrentUser)
          .AddMethod(__Method<SlotsForSessionRequest, SlotsForSessionResponse>("GetSlotsForSession"), serviceImpl.GetSlotsForSession)
          .AddMethod(__Method<AppointmentSessionsRequest, AppointmentSessionsResponse>("GetAppointmentSessions"), serviceImpl.GetAppointmentSessions)
          .AddMethod(__Method<PatientDemographicsRequest, PatientDemographicsResponse>("GetPatientDemographics"), serviceImpl.GetPatientDemographics)
          .AddMethod(__Method<SwapPatientRequest, SwapPatientResponse>("SwapPatient"), serviceImpl.SwapPatient)
          .AddMethod(__Method<BookedPatientsRequest, BookedPatientsResponse>("GetBookedPatients"), serviceImpl.GetBookedPatients)
          .AddMethod(__Method<MatchedPatientRequest, MatchedPatientResponse>("GetMatchedPatient"), serviceImpl.GetMatchedPatient)
          .AddMethod(__Method<AppointmentStatusExRequest, AppointmentStatusExResponse>("SetAppointmentStatusEx"), serviceImpl.SetAppointmentStatusEx)
          .AddMethod(__Method<PatientAppointmentsRequest, PatientAppointmentsResponse>("GetPatientAppointments"), serviceImpl.GetPatientAppointments)
          .AddMethod(__Method<CancelAppointmentRequest, CancelAppointmentResponse>("CancelAppointment"), serviceImpl.CancelAppointment)
          .AddMethod(__Method<BookAppointmentRequest, BookAppointmentResponse>("BookAppointment"), serviceImpl.BookAppointment)
          .AddMethod(__Method<FileRecordRequest, FileRecordResponse>("FileRecord"), serviceImpl.FileRecord)
          .AddMethod(__Method<GetOrganisationV2Request, GetOrganisationV2Response>("GetOrganisationV2"), serviceImpl.GetOrganisationV2)
          .Build();
    }
  }
}
