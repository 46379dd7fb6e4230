/*
 * Builds one log line fluently. for_context starts a context for a tag, add appends key/value
 * fields in call order, and ThrowingException stores an exception. info or debug then prints the
 * level, the bracketed tag, each field as key=value and any exception to standard error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrofen.util.logging
{
	// logger.for_context("tag").zk.add("key", value).info();
	static class logger
	{
		public static log_context for_context(string context) => new log_context(context);
	}

	class log_context
	{
		readonly string context;
		readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();
		Exception exception;

		public log_context(string context) { this.context = context; }

		public log_context zk => this;

		public log_context add(string key, object value)
		{
			fields.Add(new KeyValuePair<string, object>(key, value));
			return this;
		}

		public log_context ThrowingException(Exception ex)
		{
			exception = ex;
			return this;
		}

		public void info() => write(LoggingLevel.INFO, exception);
		public void debug() => write(LoggingLevel.DEBUG, exception);
		/// <summary>
		/// Uses the delegate's exception instead of the stored one and calls the delegate at once.
		/// </summary>
		public void debug(Func<Exception> ex) => write(LoggingLevel.DEBUG, ex());

		void write(LoggingLevel level, Exception ex) =>
			Console.Error.WriteLine($"{level} [{context}]" + string.Concat(fields.Select(f => $" {f.Key}={f.Value}")) + (ex != null ? " " + ex : ""));
	}
}
