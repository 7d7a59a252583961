/*
 * An exception that carries a string ErrorCode, which is "0" when none is given.
 */
using System;

namespace XF3.SystemBase
{
	public  class XFException:System.Exception
	{
		public string ErrorCode;
		public string AdditionInformation;
		public XFException()
		{
			ErrorCode="0";
		}

		public XFException(string errorCode)
		{
			ErrorCode=errorCode;
		}

		public XFException(string errorCode,string message):base(message)
		{
			ErrorCode=errorCode;

		}
	}
}
