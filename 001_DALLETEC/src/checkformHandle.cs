using System.IO;

namespace DALLETEC
{
	/// <summary>
	/// An ASP.NET handler that serves the embedded client-side validation script.
	/// </summary>
	public class checkformHandle : System.Web.IHttpHandler
	{

		#region Constructors
		public checkformHandle()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// This method is called by the ASP runtime when the handler is actually needed.
		/// </summary>
		/// <param name="context">The context of the HTTP request.</param>
		public virtual void ProcessRequest(System.Web.HttpContext context)
		{
			if (context != null)
			{
				// Clears any buffered output before the script is written.
				context.Response.ClearContent();
				context.Response.ContentType="text/javascript";

                // Only a request path whose file name is "checkform" (any case or extension) gets
                // the script. Any other path gets an empty response.
                string fn = System.IO.Path.GetFileNameWithoutExtension(context.Request.FilePath).ToLower();
                if( fn=="checkform")
                {
                    string jsFilename = "checkform.checkform.js";

                    // The embedded resource name must match exactly. If it is missing, the stream
                    // is null and the StreamReader constructor throws.
                    StreamReader read = new StreamReader(this.GetType().Assembly.GetManifestResourceStream(jsFilename));

                    context.Response.Write(read.ReadToEnd());
                    read.Close();
                }

				// Ends the response here, so nothing else is written after the script.
				context.Response.End();
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// This returns a value indicating whether if the IHttpHandler can be pooled, and is reusable.
		/// </summary>
		public virtual bool IsReusable
		{
			// Not pooled: each request gets a new handler instance.
			get { return false; }
		}
		#endregion

	}
}
