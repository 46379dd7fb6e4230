// Part of the iOS stand-in (stubs/iOS): the Foundation types the app calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>Makes a method answer to an Objective-C selector.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector) { Selector = selector; }
        public string Selector { get; }
    }

    public class NSString : NSObject
    {
        readonly string value;
        public NSString(string value) { this.value = value; }
        public override string ToString() => value;
        public static implicit operator string(NSString s) => s?.value;
    }

    public class NSError : NSObject
    {
        public NSError(string description) { LocalizedDescription = description; }
        public string LocalizedDescription { get; }
    }

    public class NSUrl : NSObject
    {
        readonly Uri uri;
        public NSUrl(string url) { uri = new Uri(url, UriKind.RelativeOrAbsolute); }
        /// <summary>
        /// A relative string gives null here; Foundation's URL parsing accepts relative references.
        /// </summary>
        public static NSUrl FromString(string url) => Uri.TryCreate(url, UriKind.Absolute, out _) ? new NSUrl(url) : null;
        public static NSUrl FromFilename(string path) => new NSUrl(new Uri(System.IO.Path.GetFullPath(path)).AbsoluteUri);
        public string Scheme => uri.IsAbsoluteUri ? uri.Scheme : null;
        public string AbsoluteString => uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString;
        public string Path => uri.IsAbsoluteUri ? uri.LocalPath : uri.OriginalString;
        public override string ToString() => AbsoluteString;
    }

    public class NSData : NSObject
    {
        readonly byte[] bytes;
        NSData(byte[] bytes) { this.bytes = bytes; }
        public static NSData FromArray(byte[] bytes) => new NSData((byte[])bytes.Clone());
        public nuint Length => (nuint)bytes.Length;
        public byte[] ToArray() => (byte[])bytes.Clone();

        public bool Save(NSUrl url, bool atomically, out NSError error)
        {
            try {
                // atomically is ignored: bytes go straight to the path, while Foundation writes a
                // temporary file and renames it when true.
                File.WriteAllBytes(url.Path, bytes);
                error = null;
                return true;
            } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
                error = new NSError(e.Message);
                return false;
            }
        }
    }

    public class NSDate : NSObject
    {
        readonly DateTime time;
        NSDate(DateTime time) { this.time = time; }
        public static NSDate Now => new NSDate(DateTime.UtcNow);
        public override string ToString() => time.ToString("yyyy-MM-dd HH:mm:ss.fffffff +0000");
    }

    public class NSSet : NSObject, IEnumerable<NSObject>
    {
        readonly List<NSObject> items;
        public NSSet(params NSObject[] items) { this.items = items.Distinct().ToList(); }
        public IEnumerator<NSObject> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NSSet<T> : NSObject, IEnumerable<T> where T : NSObject
    {
        readonly List<T> items;
        public NSSet(params T[] items) { this.items = items.Distinct().ToList(); }
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NSOperationQueue : NSObject
    {
        public static NSOperationQueue MainQueue { get; } = new NSOperationQueue();
        public void AddOperation(Action operation) => MainLoop.post(operation);
    }

    public class NSTimer : NSObject
    {
        public static NSTimer CreateScheduledTimer(double interval, bool repeats, Action<NSTimer> handler)
        {
            var timer = new NSTimer();
            void fire()
            {
                if (!timer.IsValid) return;
                handler(timer);
                if (repeats) MainLoop.postAfter(interval, fire); else timer.IsValid = false;
            }
            MainLoop.postAfter(interval, fire);
            return timer;
        }
        public bool IsValid { get; private set; } = true;
        public void Invalidate() => IsValid = false;
    }

    public static class NSLocale
    {
        public static string[] PreferredLanguages => new[] { System.Globalization.CultureInfo.CurrentUICulture.Name };
    }

    public class NSNotification : NSObject
    {
        public NSNotification(string name) { Name = name; }
        public string Name { get; }
    }

    public class NSNotificationEventArgs : EventArgs
    {
        public NSNotificationEventArgs(NSNotification notification) { Notification = notification; }
        public NSNotification Notification { get; }
    }
}
