/*
 * Adapts a Device and an IOperate to IStreamProtocol: each buffer-clearing, size and transfer call
 * forwards to op along with dv, while Print forwards only its text.
 */
namespace JaldeDor.Protocol
{
	public class CydeVo_SerialPort : IStreamProtocol
	{
		public Device dv;
		public IOperate op;

		public CydeVo_SerialPort(Device dv, IOperate op)
		{
			this.dv = dv;
			this.op = op;
		}

		public void DiscardInBuffer()
		{
			op.ClearAcceptBuffer(dv);
		}

		public void DiscardOutBuffer()
		{
			op.ClearSendBuffer(dv);
		}

		public int AcceptSize()
		{
			return op.AcceptSize(dv);
		}

		//接收数据
		public int Accept(byte[] buffer, int offset, int count)
		{
			// Offset and count are passed through unchecked, and op's result is returned as is.
			return op.Accept(dv, buffer, offset, count);
		}

		//发送数据
		public void Send(byte[] buffer, int offset, int count)
		{
			op.Send(dv, buffer, offset, count);
		}

		//提示
		public void Print(string info)
		{
			// Debug messages are tagged with this fixed source name.
			op.Print(MessageType.Debug, info, "CydeVo.SerialPort");
		}
	}
}
