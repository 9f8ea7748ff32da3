using System;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace TeldaLio
{
	/// <summary>
	/// A key/value table in the SQLite file persistent.db of the root folder. Each call opens its
	/// own connection on the current path, so a changed root folder is followed. Values are kept
	/// as text: enums by name, everything else in the invariant culture.
	/// </summary>
	public class PersistentDB
	{
		private const string TABLE = "keyvalue";

		private static PersistentDB _Instance;

		private PersistentDB() { }

		public static PersistentDB getInstance()
		{
			if (_Instance == null)
			{
				_Instance = new PersistentDB();
			}
			return _Instance;
		}

		public string GetPathForPersistentDB()
		{
			return AndroidUnityBridge.getInstance().GetRootDir() + "/persistent.db";
		}

		/// <summary>
		/// Makes sure the root folder and the table exist.
		/// </summary>
		public void Initiate()
		{
			Directory.CreateDirectory(AndroidUnityBridge.getInstance().GetRootDir());
			using (SqliteConnection connection = Open())
			{
			}
		}

		/// <summary>
		/// The stored value converted to T, or defaultValue when the key is unset or its value
		/// does not convert.
		/// </summary>
		public T Get<T>(string key, T defaultValue)
		{
			string stored;
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = "SELECT value FROM " + TABLE + " WHERE key = @key";
				command.Parameters.Add(new SqliteParameter("@key", key));
				object result = command.ExecuteScalar();
				stored = result == null || result is DBNull ? null : (string)result;
			}
			if (stored == null)
			{
				return defaultValue;
			}
			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			try
			{
				if (type.IsEnum)
				{
					return (T)Enum.Parse(type, stored);
				}
				return (T)Convert.ChangeType(stored, type, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
			{
				MMLogger.Warning("PersistentDB value does not convert, using the default:", key, stored, type.Name);
				return defaultValue;
			}
		}

		public void Set<T>(string key, T value)
		{
			string text = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = "INSERT OR REPLACE INTO " + TABLE + " (key, value) VALUES (@key, @value)";
				command.Parameters.Add(new SqliteParameter("@key", key));
				command.Parameters.Add(new SqliteParameter("@value", (object)text ?? DBNull.Value));
				command.ExecuteNonQuery();
			}
		}

		public string GetMMId()
		{
			return Get<string>("mmid", "");
		}

		public string GetMMSecret()
		{
			return Get<string>("mmsecret", "");
		}

		public string GetGameName()
		{
			return Get<string>("game_name", "");
		}

		/// <summary>
		/// Opens a connection on the current path, creating the table when it is missing.
		/// </summary>
		private SqliteConnection Open()
		{
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = GetPathForPersistentDB();
			builder.Version = 3;
			var connection = new SqliteConnection(builder.ConnectionString);
			connection.Open();
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = "CREATE TABLE IF NOT EXISTS " + TABLE + " (key TEXT PRIMARY KEY NOT NULL, value TEXT)";
				command.ExecuteNonQuery();
			}
			return connection;
		}
	}
}
