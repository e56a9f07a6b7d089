/*
 * An exception carrying no message or data of its own.
 */
using System;
using System.Windows.Forms;

namespace Cataloguer
{
	public class EvaluationExpiredException : System.Exception
	{
		public EvaluationExpiredException() : base () {}
	}
}
