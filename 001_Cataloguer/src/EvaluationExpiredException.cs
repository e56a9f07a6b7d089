using System;
using System.Windows.Forms;
using SharpUI.Input;

namespace Cataloguer
{
	public class EvaluationExpiredException : System.Exception
	{
		public EvaluationExpiredException() : base () {}
	}
}
