using System;
using System.Collections;
using System.Text;
using System.IO;

namespace SimMan
{
	/// <summary>
	/// Reads and writes a Java-serialized Hashtable holding only string keys and values, with no
	/// general object graph support.
	/// </summary>
	public class serializedJavaHashTableReader
	{
		#region Serialized Java Object Format
		/// <summary>
		/// Reads a java serialized HashTable
		/// </summary>
		/// <param name="_path">
		/// The full path and file name to the file to read.
		/// </param>
		/// <returns>
		/// Returns hashtable  containing the deserialized data.
		/// </returns>
		public static Hashtable read(String _path)
		{
			FileStream fs = File.OpenRead(_path);
			int offset = 0, max = (int)fs.Length, check = -1;

			//Look for the beginning of the actual data.
			while (offset < max)
			{
				check = fs.ReadByte();
				// The scan stops at the first 0x77 byte anywhere in the file, so an earlier 0x77
				// inside the header would misplace the data start.
				if (check == 119) break;//Marker (0x77) for the beginning of the block data.
				offset ++;
			}

			Console.WriteLine("position of TC_BLOCKDATA byte: " + offset);
			max -= offset;

			//Read offset to data length
			offset++;
			//shift next 4 bytes
			//and line them up then OR them to get the length
			fs.ReadByte();
			int byte1 = fs.ReadByte();
			int byte2 = fs.ReadByte();
			int byte3 = fs.ReadByte();
			int byte4 = fs.ReadByte();

			// Four bytes after the block size byte, matching the capacity field that write emits;
			// the value is otherwise ignored.
			int capacity = (byte1 << 24) + (byte2 << 16) + (byte3 << 8) + byte4;

			byte1 = fs.ReadByte();
			byte2 = fs.ReadByte();
			byte3 = fs.ReadByte();
			byte4 = fs.ReadByte();
			// Pair count taken from the second block-data int; each pair costs two readString
			// calls.
			int dataLength = (byte1 << 24) + (byte2 << 16) + (byte3 << 8) + byte4;
			//read key value pairs
			// a pair consists of a type string, the key string, a
			// type string, and the value string

			Hashtable ret = new Hashtable();


			// The file is closed also when a string or a duplicate key throws.
			try
			{
				for (int i = 0; i < dataLength; i++)
				{
					String key = readString(fs);
					String val = readString(fs);
					// Hashtable.Add throws on a duplicate key, so a file repeating a key fails to
					// load.
					ret.Add(key, val);

					Console.WriteLine(key + "=" + val);
				}

				//at this point we are done reading valid data, the next tag is not required
			}
			finally
			{
				fs.Close();
			}
			return ret;
		}//read

		static String readString(FileStream fs)
		{
			//check if next data is a string
			int type_string_tag = fs.ReadByte();
			// Only TC_STRING ('t') with a two-byte length is accepted; long strings or
			// back-references throw here.
			if (type_string_tag != 't')
			{
				throw new Exception(Params.resTranslate("ErrDeserializeJavaHazhText"));
			}
			//get the length of the next string
			int first_byte = fs.ReadByte();
			int second_byte = fs.ReadByte();

			// Big-endian unsigned 16-bit length, e.g. bytes 0x01 0x02 give 258.
			int string_length = (first_byte << 8) + second_byte;

			//read the string
			Byte[] temp_ret = new byte[string_length];
			for (int i = 0; i < string_length; i++)
			{
				// ReadByte returns -1 at end of file, which the cast stores as 0xFF rather than
				// stopping.
				int read = fs.ReadByte();
				temp_ret[i] = (Byte)read;
			}

			return Encoding.UTF8.GetString(temp_ret);
		}//readString

		/// <summary>
		/// Writes Java serialized Object File
		/// </summary>
		/// <param name="_htable">Hashtable to save</param>
		/// <param name="_path">full path and file name of file to save</param>
		public static void write(Hashtable _htable, String _path)
		{
			ArrayList a = new ArrayList();

			a.AddRange(new byte[] { 0xAC, 0xED});//java magic header number
			a.AddRange(new byte[] { 0x00, 0x05});//java version

			//header part 2

			a.Add((byte)'s'); //TC_NEWOBJECT
			a.Add((byte)'r');//TC_CLASSDESC
			// Two-byte length of the class name that follows, 19 characters.
			a.AddRange(new byte[] { 0x00, 19 });
			a.AddRange(Encoding.UTF8.GetBytes("java.util.Hashtable"));
			a.AddRange(new byte[]{
			0x13,0xBB, 0x0F, 0x25, 0x21, 0x4A, 0xE4, 0xB8, 0x03,                    0x00, 0x02, 0x46,          0x00, 0x0A, //load factor
			});
			a.AddRange(Encoding.UTF8.GetBytes("loadFactor"));
			a.Add((byte)'I');
			a.AddRange(new byte[] { 0x00, 0x09 });
			a.AddRange(Encoding.UTF8.GetBytes("threshold"));
			a.AddRange(new byte[] { 0x78, 0x70 });

			a.AddRange(new byte[]{
			0x3F, 0x40, 0x00, 0x00,          //LF
			0x00, 0x00, 0x00, 0x2D,//threshold
			0x77,                //ID data block tag
			0x08                 //size indicates size of data block (not including this line and extra data bytes for TC_ENDBLOCKDATA)
			});

			a.AddRange(new byte[]{
			                      0x00, 0x00, 0x00, 0x3C,//capacity
			                      (byte)(_htable.Count >> 24), (byte)(_htable.Count >> 16), (byte)(_htable.Count >> 8), (byte)_htable.Count//number of key value pairs = size of htable
			});

			foreach (String key in _htable.Keys)
			{
				String value = (String)_htable[key];

				Byte[] key_string = Encoding.UTF8.GetBytes(key);
				// Length split into two bytes, e.g. 300 gives 1 and 44; strings over 65535 bytes
				// wrap.
				Byte upper_length_byte = (byte)(key_string.Length/256);
				Byte lower_length_byte = (byte)(key_string.Length%256);

				a.Add((byte)'t');
				a.Add(upper_length_byte);
				a.Add(lower_length_byte);
				a.AddRange(key_string);

				Byte[] val_string = Encoding.UTF8.GetBytes(value);
				Byte upperByte = (byte)(val_string.Length/256);
				Byte lowerByte = (byte)(val_string.Length%256);

				a.Add((byte)'t');
				a.Add(upperByte);
				a.Add(lowerByte);
				a.AddRange(val_string);
			}//foreach key in HashTable
			a.Add((byte)0x78);//end of ID data block

			byte[] toAdd = (byte[])a.ToArray(typeof(System.Byte));

			// Create truncates, so a shorter output leaves no old trailing bytes in the file.
			FileStream fs = File.Create(_path);
			fs.Write(toAdd, 0, toAdd.Length);
			fs.Flush();
			fs.Close();
		}//write
		#endregion
	}//serializedJavaHashTableReader
}//namespace SimMan
