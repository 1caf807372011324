/*
 * Messages are encoded, decoded, sized, copied and compared by walking the fields of their
 * descriptor, so each message class below only declares properties. WriteTo and CalculateSize
 * visit the fields in field-number order and skip the same cases. MergeFrom reads tags until the
 * input ends. Clone is built on MergeFrom(T). Every operation first finds the descriptor by the
 * class's simple name, and field values are read and set only through that descriptor's accessors,
 * never through the properties directly.
 */
#pragma warning disable 1591
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace EMISGRPC {

  /// <summary>
  /// Base of the messages of emis.proto. It reads, writes and sizes a message's int32 and string
  /// fields as proto3, through the field accessors of its descriptor in EmisReflection: a field at
  /// its default is not written, and an unknown field is skipped.
  /// </summary>
  public abstract class EmisMessage<T> : pb::IMessage<T> where T : EmisMessage<T>, new() {
    /// <summary>
    /// There is one parser per closed type T, shared by all its instances. Its factory makes an
    /// empty T with the parameterless constructor that the new() constraint requires, and the
    /// parser then fills it from the input.
    /// </summary>
    private static readonly pb::MessageParser<T> _parser = new pb::MessageParser<T>(() => new T());
    public static pb::MessageParser<T> Parser { get { return _parser; } }

    /// <summary>
    /// The descriptor is looked up again on every access, by the class's simple name. The C# class
    /// name must therefore equal the message name in emis.proto. A class with no match gets a null
    /// descriptor, and WriteTo, CalculateSize, both MergeFrom overloads and Equals all depend on
    /// this lookup.
    /// </summary>
    public pbr::MessageDescriptor Descriptor {
      get { return EmisReflection.Descriptor.FindTypeByName<pbr::MessageDescriptor>(typeof(T).Name); }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field number, whatever order the properties are declared in.
      // Only boxed int and string values are written, and a value of any other type is passed over
      // without notice.
      foreach (var field in Descriptor.Fields.InFieldNumberOrder()) {
        object value = field.Accessor.GetValue(this);
        // A zero int or an empty string is the proto3 default and is left off the wire, so a
        // reader sees it as unset and gets the same default back. A null string fails the pattern
        // and is also left off. A negative int goes out as a ten-byte varint, because WriteInt32
        // sign-extends it.
        if (value is int number && number != 0) {
          output.WriteTag(field.FieldNumber, pb::WireFormat.WireType.Varint);
          output.WriteInt32(number);
        } else if (value is string text && text.Length != 0) {
          output.WriteTag(field.FieldNumber, pb::WireFormat.WireType.LengthDelimited);
          output.WriteString(text);
        }
      }
    }

    public int CalculateSize() {
      int size = 0;
      foreach (var field in Descriptor.Fields.InFieldNumberOrder()) {
        object value = field.Accessor.GetValue(this);
        if (value is int number && number != 0) {
          // This must add exactly what WriteTo writes, under the same conditions. ToByteArray
          // sizes its buffer from CalculateSize and throws if WriteTo overruns it or leaves space.
          // For example, a field numbered 3 holding 1 takes one tag byte and one value byte. A
          // field numbered 2 holding "abc" takes one tag byte, one length byte and three bytes of
          // text, five in all.
          size += pb::CodedOutputStream.ComputeTagSize(field.FieldNumber) + pb::CodedOutputStream.ComputeInt32Size(number);
        } else if (value is string text && text.Length != 0) {
          size += pb::CodedOutputStream.ComputeTagSize(field.FieldNumber) + pb::CodedOutputStream.ComputeStringSize(text);
        }
      }
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag gives 0 at the end of the input, which ends the loop. When a field number appears
      // twice, the later value overwrites the earlier one, so the last one wins.
      while ((tag = input.ReadTag()) != 0) {
        var field = Descriptor.FindFieldByNumber(pb::WireFormat.GetTagFieldNumber(tag));
        var wireType = pb::WireFormat.GetTagWireType(tag);
        // A value is taken only when the descriptor's field type and the tag's wire type agree. A
        // known field sent with another wire type is skipped like an unknown one. Skipped data is
        // not kept, so it is missing if the message is encoded again.
        if (field != null && field.FieldType == pbr::FieldType.Int32 && wireType == pb::WireFormat.WireType.Varint) {
          // A zero read here is stored too, although WriteTo never writes one.
          field.Accessor.SetValue(this, input.ReadInt32());
        } else if (field != null && field.FieldType == pbr::FieldType.String && wireType == pb::WireFormat.WireType.LengthDelimited) {
          field.Accessor.SetValue(this, input.ReadString());
        } else {
          input.SkipLastField();
        }
      }
    }

    public void MergeFrom(T other) {
      foreach (var field in Descriptor.Fields.InFieldNumberOrder()) {
        object value = field.Accessor.GetValue(other);
        // Only fields of other that are not at their default are copied, so merging never clears a
        // value: if this has Error "x" and other has Error "", Error stays "x". Equals(value, 0)
        // here is the static object.Equals, which matches only a boxed int 0, and Equals(value,
        // "") matches only an empty string.
        if (!Equals(value, 0) && !Equals(value, "")) {
          field.Accessor.SetValue(this, value);
        }
      }
    }

    public T Clone() {
      T clone = new T();
      // The cast holds because each message class passes itself as T. A new T starts with all
      // fields at their defaults, and MergeFrom copies every value that is not a default, so the
      // clone is equal to this under Equals.
      clone.MergeFrom((T) this);
      return clone;
    }

    public bool Equals(T other) {
      if (other == null) {
        return false;
      }
      foreach (var field in Descriptor.Fields.InFieldNumberOrder()) {
        // The static object.Equals compares boxed ints by number and strings by content. Two
        // messages with the same field values are therefore equal even when they are different
        // instances.
        if (!Equals(field.Accessor.GetValue(this), field.Accessor.GetValue(other))) {
          return false;
        }
      }
      return true;
    }
  }

  public sealed class CurrentPatientRequest : EmisMessage<CurrentPatientRequest> {
  }

  public sealed class CurrentPatientResponse : EmisMessage<CurrentPatientResponse> {
    /// <summary>
    /// Every response carries Error, Outcome and SessionID alongside its payload. Strings start at
    /// "" so that a fresh message holds the proto3 defaults.
    /// </summary>
    public int PatientID { get; set; }
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class CurrentUserRequest : EmisMessage<CurrentUserRequest> {
  }

  public sealed class CurrentUserResponse : EmisMessage<CurrentUserResponse> {
    public string UserDetails { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class SlotsForSessionRequest : EmisMessage<SlotsForSessionRequest> {
    public int AppointmentSessionID { get; set; }
  }

  public sealed class SlotsForSessionResponse : EmisMessage<SlotsForSessionResponse> {
    public string SlotsForSession { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class AppointmentSessionsRequest : EmisMessage<AppointmentSessionsRequest> {
    public int AppSite { get; set; }
    public string SlotType { get; set; } = "";
    public string StartDate { get; set; } = "";
    public string EndDate { get; set; } = "";
  }

  public sealed class AppointmentSessionsResponse : EmisMessage<AppointmentSessionsResponse> {
    public string AppointmentSessions { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class PatientDemographicsRequest : EmisMessage<PatientDemographicsRequest> {
    public int PatientID { get; set; }
  }

  public sealed class PatientDemographicsResponse : EmisMessage<PatientDemographicsResponse> {
    public string DemographicRecord { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class SwapPatientRequest : EmisMessage<SwapPatientRequest> {
    public int PatientID { get; set; }
  }

  public sealed class SwapPatientResponse : EmisMessage<SwapPatientResponse> {
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class BookedPatientsRequest : EmisMessage<BookedPatientsRequest> {
    public int Within { get; set; }
    public int Before { get; set; }
  }

  public sealed class BookedPatientsResponse : EmisMessage<BookedPatientsResponse> {
    public string Booked { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class MatchedPatientRequest : EmisMessage<MatchedPatientRequest> {
    public string MatchTerm { get; set; } = "";
    public string MatchedList { get; set; } = "";
  }

  public sealed class MatchedPatientResponse : EmisMessage<MatchedPatientResponse> {
    public string MatchedList { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class AppointmentStatusExRequest : EmisMessage<AppointmentStatusExRequest> {
    public int SlotID { get; set; }
    /// <summary>
    /// From this request down to FileRecordRequest, PatientID is a string. The earlier requests
    /// hold it as an int, so the same name travels with a different wire type depending on the
    /// message.
    /// </summary>
    public string PatientID { get; set; } = "";
    public int Status { get; set; }
  }

  public sealed class AppointmentStatusExResponse : EmisMessage<AppointmentStatusExResponse> {
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class PatientAppointmentsRequest : EmisMessage<PatientAppointmentsRequest> {
    public string PatientID { get; set; } = "";
    public string StartDate { get; set; } = "";
    public string EndDate { get; set; } = "";
  }

  public sealed class PatientAppointmentsResponse : EmisMessage<PatientAppointmentsResponse> {
    public string PatientAppointments { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class CancelAppointmentRequest : EmisMessage<CancelAppointmentRequest> {
    public int SlotID { get; set; }
    public string PatientID { get; set; } = "";
  }

  public sealed class CancelAppointmentResponse : EmisMessage<CancelAppointmentResponse> {
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class BookAppointmentRequest : EmisMessage<BookAppointmentRequest> {
    public int SlotID { get; set; }
    public string PatientID { get; set; } = "";
    public string Reason { get; set; } = "";
    public string BookedBy { get; set; } = "";
    public string BookingNote { get; set; } = "";
  }

  public sealed class BookAppointmentResponse : EmisMessage<BookAppointmentResponse> {
    public string Slot { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class FileRecordRequest : EmisMessage<FileRecordRequest> {
    /// <summary>
    /// This is the only request that carries a SessionID or an ApiPassword.
    /// </summary>
    public string SessionID { get; set; } = "";
    public string ApiPassword { get; set; } = "";
    public string PatientID { get; set; } = "";
    public string MedicalRecord { get; set; } = "";
    public string AttachmentPath { get; set; } = "";
  }

  public sealed class FileRecordResponse : EmisMessage<FileRecordResponse> {
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

  public sealed class GetOrganisationV2Request : EmisMessage<GetOrganisationV2Request> {
  }

  public sealed class GetOrganisationV2Response : EmisMessage<GetOrganisationV2Response> {
    public string Organisation { get; set; } = "";
    public string Error { get; set; } = "";
    public int Outcome { get; set; }
    public string SessionID { get; set; } = "";
  }

}

