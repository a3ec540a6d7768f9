/*
 * Carries one arbitrary object as the payload of an event.
 */
using System;

namespace RSSBlogAPI {
	public class ObjectEventArgs: EventArgs {
		public object Data;

		public ObjectEventArgs(object data) {
			Data = data;
		}
	}
}
