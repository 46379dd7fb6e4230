/*
 * Declares plain data records for analytics, install, license and inbound link events, plus a few
 * small helper records. Each type is built only from write-only properties whose setters store the
 * value into a matching private field, and no member here reads a field back. Most of the types
 * are structs, so assigning one copies all its fields, and a setter called on a copy leaves the
 * source unchanged; l, nr and insref are classes and are shared by reference. Nullable fields keep
 * an unset value (null) apart from zero or false, while non-nullable ones fall back to 0.
 */
using System.Runtime.CompilerServices;
using global::ixsavo.model;
using jalrofen.app;

namespace jalrofen.adto {
   /// <summary>
   /// A value type: copying an instance copies every field, including the embedded device struct,
   /// so setting a property on a copy does not change the original.
   /// </summary>
   public struct analytics_event {
      /// <summary>
      /// Non-nullable here, so an unset version reads as 0, unlike the int? v fields of
      /// install_event and license_event.
      /// </summary>
      public int v {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.v_ = value;
      }
      int v_;
      public string id {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.id_ = value;
      }
      string id_;
      public string productName {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.productName_ = value;
      }
      string productName_;
      public string productVersion {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.productVersion_ = value;
      }
      string productVersion_;
      public string nm {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.nm_ = value;
      }
      string nm_;
      public string ii {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ii_ = value;
      }
      string ii_;
      public string ss {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ss_ = value;
      }
      string ss_;
      /// <summary>
      /// Non-nullable like v, so the default instance holds 0 for sq and tm.
      /// </summary>
      public int sq {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.sq_ = value;
      }
      int sq_;
      public long tm {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.tm_ = value;
      }
      long tm_;
      /// <summary>
      /// Typed as object, so any value can be stored; a value-type argument such as an int is boxed
      /// on assignment.
      /// </summary>
      public object ob {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ob_ = value;
      }
      object ob_;
      /// <summary>
      /// Nullable, so the field stays null until set, keeping "not given" apart from false.
      /// </summary>
      public bool? tst {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.tst_ = value;
      }
      bool? tst_;
      /// <summary>
      /// The struct is copied into the field on assignment, so later changes to the caller's
      /// mutable_device_attributes value do not reach this event.
      /// </summary>
      public mutable_device_attributes device {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.device_ = value;
      }
      mutable_device_attributes device_;
   }
   
   /// <summary>
   /// A struct holding one optional long; its default instance has x_ equal to null.
   /// </summary>
   public struct gl {
      public long? x {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.x_ = value;
      }
      long? x_;
   }

   public struct inbound_link_event {
      public string p {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.p_ = value;
      }
      string p_;
      /// <summary>
      /// Only the dictionary reference is stored, not a copy of its entries, so the field and the
      /// caller refer to the same dictionary; a null argument is stored as null.
      /// </summary>
      public System.Collections.Generic.Dictionary<string, string> q {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.q_ = value;
      }
      System.Collections.Generic.Dictionary<string, string> q_;
   }
   
   /// <summary>
   /// Every field is either a string or a nullable value type, so a default install_event has all
   /// fields null.
   /// </summary>
   public struct install_event {
      public int? v {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.v_ = value;
      }
      int? v_;
      public bool? test {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.test_ = value;
      }
      bool? test_;
      public string ss {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ss_ = value;
      }
      string ss_;
      public string ii {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ii_ = value;
      }
      string ii_;
      public string vv {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.vv_ = value;
      }
      string vv_;
      /// <summary>
      /// Nullable, unlike tm in analytics_event, so a missing install time stays null instead of 0.
      /// </summary>
      public long? install_timestamp {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.install_timestamp_ = value;
      }
      long? install_timestamp_;
      public string product_code {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.product_code_ = value;
      }
      string product_code_;
      public string product_version {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.product_version_ = value;
      }
      string product_version_;
      public string product_compatibility_version {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.product_compatibility_version_ = value;
      }
      string product_compatibility_version_;
      public string system_name {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.system_name_ = value;
      }
      string system_name_;
      public string system_version {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.system_version_ = value;
      }
      string system_version_;
      public string device_type {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.device_type_ = value;
      }
      string device_type_;
      public string device_model {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.device_model_ = value;
      }
      string device_model_;
      public string device_brand {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.device_brand_ = value;
      }
      string device_brand_;
      public string device_cpu {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.device_cpu_ = value;
      }
      string device_cpu_;
      public string referrer_params {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_params_ = value;
      }
      string referrer_params_;
      public string referrer_source {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_source_ = value;
      }
      string referrer_source_;
      public string referrer_medium {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_medium_ = value;
      }
      string referrer_medium_;
      public string referrer_campaign {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_campaign_ = value;
      }
      string referrer_campaign_;
      public string referrer_content {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_content_ = value;
      }
      string referrer_content_;
      public string referrer_session_id {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_session_id_ = value;
      }
      string referrer_session_id_;
      public string referrer_install_id {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_install_id_ = value;
      }
      string referrer_install_id_;
      public string referrer_vendor_id {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrer_vendor_id_ = value;
      }
      string referrer_vendor_id_;
   }
   
   /// <summary>
   /// A class, so instances are passed by reference; c is a plain int and starts at 0.
   /// </summary>
   public class l {
      public string d {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.d_ = value;
      }
      string d_;
      public string s {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.s_ = value;
      }
      string s_;
      public int c {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.c_ = value;
      }
      int c_;
   }
   
   /// <summary>
   /// Has no access modifier, so this struct is internal to its assembly, while every other type
   /// here is public.
   /// </summary>
   struct license_event {
      public int? v {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.v_ = value;
      }
      int? v_;
      public bool? test {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.test_ = value;
      }
      bool? test_;
      public string license_id {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_id_ = value;
      }
      string license_id_;
      public string ss {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ss_ = value;
      }
      string ss_;
      public string ii {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.ii_ = value;
      }
      string ii_;
      public string vv {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.vv_ = value;
      }
      string vv_;
      /// <summary>
      /// Three states: null when not set, otherwise true or false.
      /// </summary>
      public bool? signature_valid {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.signature_valid_ = value;
      }
      bool? signature_valid_;
      /// <summary>
      /// Non-nullable, so license_expiration, license_timestamp and nonce default to 0 when never
      /// set.
      /// </summary>
      public long license_expiration {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_expiration_ = value;
      }
      long license_expiration_;
      public string license_data {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_data_ = value;
      }
      string license_data_;
      public string license_signature {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_signature_ = value;
      }
      string license_signature_;
      public string license_package {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_package_ = value;
      }
      string license_package_;
      public long license_timestamp {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_timestamp_ = value;
      }
      long license_timestamp_;
      public string license_user {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_user_ = value;
      }
      string license_user_;
      public string license_version {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.license_version_ = value;
      }
      string license_version_;
      public long nonce {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.nonce_ = value;
      }
      long nonce_;
   }
   
   /// <summary>
   /// Two optional window sizes that start as null; analytics_event embeds this struct by value
   /// through its device property.
   /// </summary>
   public struct mutable_device_attributes {
      public double? window_width {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.window_width_ = value;
      }
      double? window_width_;
      public double? window_height {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.window_height_ = value;
      }
      double? window_height_;
   }
   
   /// <summary>
   /// A class holding three optional longs, all null until set; being a reference type, one
   /// instance can be shared by several holders.
   /// </summary>
   public class nr {
      public long? n {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.n_ = value;
      }
      long? n_;
      public long? m {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.m_ = value;
      }
      long? m_;
      public long? x {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.x_ = value;
      }
      long? x_;
   }
   
   public class insref {
      public string referrerParams {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.referrerParams_ = value;
      }
      string referrerParams_;
   }
}
