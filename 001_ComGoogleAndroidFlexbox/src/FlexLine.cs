/*
 * Exposes a Java FlexLine object to C# as read-only properties, each reading an int or float from
 * the Java instance over JNI. Every property works in two directions. Its getter calls into Java
 * through a cached method ID, and its handler plus n_ callback let Java call back into a managed
 * subclass that overrides the property. All shared state is static: the class handle, one method
 * ID per Java method and one callback delegate per property, each filled on first use. Every
 * method ID is looked up against class_ref, so the class lookup runs before any ID is resolved.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Flexbox {
    [global::Android.Runtime.RegisterAttribute("com/google/android/flexbox/FlexLine", DoNotGenerateAcw=true)]
    public class FlexLine : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class handle; class_ref passes it by ref so FindClass can store the handle
		/// it resolves here.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/flexbox/FlexLine", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java class used as the target of nonvirtual calls when the managed object is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type that counts as an exact FlexLine; any derived C# type fails the GetType
		/// () == ThresholdType test in the getters and takes the nonvirtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FlexLine); }
		}

		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer tells the
		/// base class whether it takes over that JNI reference or leaves it with the caller.
		/// </summary>
		protected FlexLine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Filled once by the handler below; later calls return the same instance, and this static
		/// field keeps the delegate reachable.
		/// </summary>
		static Delegate cb_getBottom;
#pragma warning disable 0169
		/// <summary>
		/// Named as a string in the Register attribute on Bottom, so it is reached by that name
		/// rather than by a direct call; it wraps n_GetBottom with JNINativeWrapper for calls
		/// arriving from Java.
		/// </summary>
		static Delegate GetGetBottomHandler ()
		{
			if (cb_getBottom == null)
				cb_getBottom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBottom);
			return cb_getBottom;
		}

		/// <summary>
		/// Runs when Java calls getBottom on an object with a managed peer. It finds the C# wrapper
		/// for native__this with DoNotTransfer, so the wrapper does not take ownership of the
		/// caller's handle. It then reads the virtual Bottom, so a subclass override supplies the
		/// value.
		/// </summary>
		static int n_GetBottom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Bottom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getBottom; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_getBottom;
		public virtual unsafe int Bottom {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getBottom' and count(parameter)=0]"
			[Register ("getBottom", "()I", "GetGetBottomHandler")]
			get {
				// The lookup is lazy, so only the first read pays for GetMethodID and later reads
				// reuse the stored ID.
				if (id_getBottom == IntPtr.Zero)
					id_getBottom = JNIEnv.GetMethodID (class_ref, "getBottom", "()I");
				// An exact FlexLine gets a virtual call and normal Java dispatch. A C# subclass
				// gets a nonvirtual call against ThresholdClass, so Java runs FlexLine's own
				// getBottom instead of dispatching back into n_GetBottom and the override. That
				// dispatch would loop when an override reads base.Bottom. This branch looks up its
				// method ID on every read.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getBottom);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBottom", "()I"));
			}
		}

		static Delegate cb_getCrossSize;
#pragma warning disable 0169
		static Delegate GetGetCrossSizeHandler ()
		{
			if (cb_getCrossSize == null)
				cb_getCrossSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCrossSize);
			return cb_getCrossSize;
		}

		/// <summary>
		/// Same callback shape as n_GetBottom; the int that CrossSize returns goes back to Java as
		/// the result of getCrossSize.
		/// </summary>
		static int n_GetCrossSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CrossSize;
		}
#pragma warning restore 0169

		static IntPtr id_getCrossSize;
		public virtual unsafe int CrossSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getCrossSize' and count(parameter)=0]"
			[Register ("getCrossSize", "()I", "GetGetCrossSizeHandler")]
			get {
				if (id_getCrossSize == IntPtr.Zero)
					id_getCrossSize = JNIEnv.GetMethodID (class_ref, "getCrossSize", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getCrossSize);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCrossSize", "()I"));
			}
		}

		static Delegate cb_getItemCount;
#pragma warning disable 0169
		static Delegate GetGetItemCountHandler ()
		{
			if (cb_getItemCount == null)
				cb_getItemCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetItemCount);
			return cb_getItemCount;
		}

		/// <summary>
		/// Java reaches this only through the delegate from GetGetItemCountHandler, never through a
		/// direct C# call.
		/// </summary>
		static int n_GetItemCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ItemCount;
		}
#pragma warning restore 0169

		static IntPtr id_getItemCount;
		public virtual unsafe int ItemCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getItemCount' and count(parameter)=0]"
			[Register ("getItemCount", "()I", "GetGetItemCountHandler")]
			get {
				if (id_getItemCount == IntPtr.Zero)
					id_getItemCount = JNIEnv.GetMethodID (class_ref, "getItemCount", "()I");
				// Same virtual or nonvirtual split as Bottom; CallIntMethod hands back the Java
				// int as a C# int.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getItemCount);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItemCount", "()I"));
			}
		}

		static Delegate cb_getItemCountNotGone;
#pragma warning disable 0169
		static Delegate GetGetItemCountNotGoneHandler ()
		{
			if (cb_getItemCountNotGone == null)
				cb_getItemCountNotGone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetItemCountNotGone);
			return cb_getItemCountNotGone;
		}

		static int n_GetItemCountNotGone (IntPtr jnienv, IntPtr native__this)
		{
			// The wrapper from GetObject is not disposed here, since DoNotTransfer leaves the
			// reference with the calling frame.
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ItemCountNotGone;
		}
#pragma warning restore 0169

		static IntPtr id_getItemCountNotGone;
		public virtual unsafe int ItemCountNotGone {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getItemCountNotGone' and count(parameter)=0]"
			[Register ("getItemCountNotGone", "()I", "GetGetItemCountNotGoneHandler")]
			get {
				// This ID cache is separate from id_getItemCount, so reading one property never
				// resolves the other's method.
				if (id_getItemCountNotGone == IntPtr.Zero)
					id_getItemCountNotGone = JNIEnv.GetMethodID (class_ref, "getItemCountNotGone", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getItemCountNotGone);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItemCountNotGone", "()I"));
			}
		}

		static Delegate cb_getLeft;
#pragma warning disable 0169
		static Delegate GetGetLeftHandler ()
		{
			// Stays null until Java first asks for the handler; the null check is the only guard
			// before the delegate is built.
			if (cb_getLeft == null)
				cb_getLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLeft);
			return cb_getLeft;
		}

		static int n_GetLeft (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Left;
		}
#pragma warning restore 0169

		static IntPtr id_getLeft;
		public virtual unsafe int Left {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getLeft' and count(parameter)=0]"
			[Register ("getLeft", "()I", "GetGetLeftHandler")]
			get {
				// A value of IntPtr.Zero here means getLeft has not been resolved; once set, the
				// ID is kept for the life of the process in this static field.
				if (id_getLeft == IntPtr.Zero)
					id_getLeft = JNIEnv.GetMethodID (class_ref, "getLeft", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getLeft);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLeft", "()I"));
			}
		}

		static Delegate cb_getMainSize;
#pragma warning disable 0169
		static Delegate GetGetMainSizeHandler ()
		{
			if (cb_getMainSize == null)
				cb_getMainSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMainSize);
			return cb_getMainSize;
		}

		/// <summary>
		/// Reads MainSize through the virtual property, so a managed override, not Java, decides
		/// the value Java receives.
		/// </summary>
		static int n_GetMainSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MainSize;
		}
#pragma warning restore 0169

		static IntPtr id_getMainSize;
		public virtual unsafe int MainSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getMainSize' and count(parameter)=0]"
			[Register ("getMainSize", "()I", "GetGetMainSizeHandler")]
			get {
				if (id_getMainSize == IntPtr.Zero)
					id_getMainSize = JNIEnv.GetMethodID (class_ref, "getMainSize", "()I");
				// For a subclass, the nonvirtual call still runs the Java FlexLine getMainSize
				// even when the C# subclass overrides MainSize.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMainSize);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMainSize", "()I"));
			}
		}

		static Delegate cb_getRight;
#pragma warning disable 0169
		static Delegate GetGetRightHandler ()
		{
			if (cb_getRight == null)
				cb_getRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRight);
			return cb_getRight;
		}

		/// <summary>
		/// Same pattern as n_GetBottom, returning the Right property to Java.
		/// </summary>
		static int n_GetRight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Right;
		}
#pragma warning restore 0169

		static IntPtr id_getRight;
		public virtual unsafe int Right {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getRight' and count(parameter)=0]"
			[Register ("getRight", "()I", "GetGetRightHandler")]
			get {
				if (id_getRight == IntPtr.Zero)
					id_getRight = JNIEnv.GetMethodID (class_ref, "getRight", "()I");
				// Same dispatch rule as the other int getters; only the cached ID and the method
				// name differ.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getRight);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRight", "()I"));
			}
		}

		static Delegate cb_getTop;
#pragma warning disable 0169
		static Delegate GetGetTopHandler ()
		{
			if (cb_getTop == null)
				cb_getTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTop);
			return cb_getTop;
		}

		static int n_GetTop (IntPtr jnienv, IntPtr native__this)
		{
			// Same pattern as n_GetBottom, returning the Top property to Java.
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Top;
		}
#pragma warning restore 0169

		static IntPtr id_getTop;
		public virtual unsafe int Top {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getTop' and count(parameter)=0]"
			[Register ("getTop", "()I", "GetGetTopHandler")]
			get {
				// Resolved against class_ref, so the FlexLine class lookup happens first if no
				// earlier property has triggered it.
				if (id_getTop == IntPtr.Zero)
					id_getTop = JNIEnv.GetMethodID (class_ref, "getTop", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getTop);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTop", "()I"));
			}
		}

		static Delegate cb_getTotalFlexGrow;
#pragma warning disable 0169
		static Delegate GetGetTotalFlexGrowHandler ()
		{
			// Uses Func<IntPtr, IntPtr, float> instead of the int form, matching the float that
			// n_GetTotalFlexGrow returns.
			if (cb_getTotalFlexGrow == null)
				cb_getTotalFlexGrow = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetTotalFlexGrow);
			return cb_getTotalFlexGrow;
		}

		/// <summary>
		/// Returns the float from TotalFlexGrow unchanged; JNI passes it to Java as a float.
		/// </summary>
		static float n_GetTotalFlexGrow (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalFlexGrow;
		}
#pragma warning restore 0169

		static IntPtr id_getTotalFlexGrow;
		public virtual unsafe float TotalFlexGrow {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getTotalFlexGrow' and count(parameter)=0]"
			[Register ("getTotalFlexGrow", "()F", "GetGetTotalFlexGrowHandler")]
			get {
				// The descriptor ()F declares a float return, so this getter uses CallFloatMethod
				// and CallNonvirtualFloatMethod rather than the int variants.
				if (id_getTotalFlexGrow == IntPtr.Zero)
					id_getTotalFlexGrow = JNIEnv.GetMethodID (class_ref, "getTotalFlexGrow", "()F");
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod  (Handle, id_getTotalFlexGrow);
				else
					return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTotalFlexGrow", "()F"));
			}
		}

		static Delegate cb_getTotalFlexShrink;
#pragma warning disable 0169
		static Delegate GetGetTotalFlexShrinkHandler ()
		{
			// Same float delegate signature as TotalFlexGrow, built once and then reused.
			if (cb_getTotalFlexShrink == null)
				cb_getTotalFlexShrink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetTotalFlexShrink);
			return cb_getTotalFlexShrink;
		}

		static float n_GetTotalFlexShrink (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Flexbox.FlexLine __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Flexbox.FlexLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalFlexShrink;
		}
#pragma warning restore 0169

		static IntPtr id_getTotalFlexShrink;
		public virtual unsafe float TotalFlexShrink {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.flexbox']/class[@name='FlexLine']/method[@name='getTotalFlexShrink' and count(parameter)=0]"
			[Register ("getTotalFlexShrink", "()F", "GetGetTotalFlexShrinkHandler")]
			get {
				if (id_getTotalFlexShrink == IntPtr.Zero)
					id_getTotalFlexShrink = JNIEnv.GetMethodID (class_ref, "getTotalFlexShrink", "()F");
				// For a subclass, the nonvirtual float call runs FlexLine's own getTotalFlexShrink
				// in Java, not a managed override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod  (Handle, id_getTotalFlexShrink);
				else
					return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTotalFlexShrink", "()F"));
			}
		}

	}
}
