/*
 * Keeps one game mode's win, play, time, score, streak and ticket statistics, and stores them as a
 * fixed 80-byte block. Each Add and Set method changes one field and flags AppStatisticsMgr as
 * changed, while saving happens later through the manager. No method compares values, so callers
 * decide when a best time, high score or longest streak has been beaten.
 */
using Klondike;

namespace StatisticsData
{
    /// <summary>
    /// 游戏数据统计
    /// </summary>
    public class GameData
    {
    	/// <summary>
    	/// Twelve stat fields plus eight padding values make 20 values, which fill GetBinSize's 80
    	/// bytes at four bytes each.
    	/// </summary>
    	const int cReserveCount = 8;

		///  共胜利了多少次
		uint _gamesWon;
		///    共玩了多少次
		uint _gamesPlayed;
		///  共玩了多长时间
		uint _totalTime;
		///  一局最优时间
		uint _bestTime;
		///  所有局数中得到最高分
		uint _highScore;
		///  共获得多少分，叠加
		uint _totalScore;

		///  当前多少局 连胜
		uint _currentWinningStreak;
		///  当前多少局 连输
		uint _currentLosingStreak;
		///  最大多少局 连胜
		uint _longestWinningStreak;
		///  最大多少局 连输
		uint _longestLosingStreak;

		/// 使用Ticket胜利次数
		uint _useTicketWon;
		/// 使用Ticket总次数
		uint _useTicketPlayed;

		///  预留数据给以后扩展用
		uint[] _reserves = new uint[cReserveCount];

		//  properties
		public uint gamesWon {
			get {
				return _gamesWon;
			}
		}

		public uint gamesPlayed {
			get {
				return _gamesPlayed;
			}
		}

		public uint totalTime {
			get {
				return _totalTime;
			}
		}

		public uint bestTime {
			get {
				return _bestTime;
			}
		}

		public uint highScore {
			get {
				return _highScore;
			}
		}

		public uint totalScore {
			get {
				return _totalScore;
			}
		}

		public uint currentWinningStreak {
			get {
				return _currentWinningStreak;
			}
		}

		public uint currentLosingStreak {
			get {
				return _currentLosingStreak;
			}
		}

		public uint longestWinningStreak {
			get {
				return _longestWinningStreak;
			}
		}

		public uint longestLosingStreak {
			get {
				return _longestLosingStreak;
			}
		}


		public uint useTicketWon {
			get {
				return _useTicketWon;
			}
		}

		public uint useTicketPlayed {
			get {
				return _useTicketPlayed;
			}
		}


        public GameData ()
		{
		}

		/// <summary>
		/// 计算二进制数组大小
		/// </summary>
		/// <returns></returns>
		public static int GetBinSize()
		{
			return 80;
		}


		/// <summary>
		/// Unlike SetDefaultValue, this leaves the reserves untouched and flags the change, so the
		/// reset gets saved.
		/// </summary>
		public void ResetGameData ()
        {
            _gamesWon = 0;
            _gamesPlayed = 0;

            _totalTime = 0;

            _bestTime = 0;

            _highScore = 0;

            _totalScore = 0;

            _currentWinningStreak = 0;
            _currentLosingStreak = 0;
            _longestWinningStreak = 0;
            _longestLosingStreak = 0;

            _useTicketWon = 0;
            _useTicketPlayed = 0;

            OnChanged();
        }

        void OnChanged ()
        {
            // Inst returns null while AppMgr.Inst is null, so every mutator needs the app manager
            // to exist.
            AppStatisticsMgr.Inst.SetChanged();
        }

		public void AddGamesPlayed ()
		{
			++_gamesPlayed;
			OnChanged();
		}

		public void AddGamesWon ()
        {
            ++_gamesWon;
            OnChanged();
        }

		public void SetBestTime (uint time)
		{
			// Overwrites unconditionally, so comparing against the previous bestTime is the
			// caller's job.
			_bestTime = time;
			OnChanged();
		}

		/// <summary>
		/// 单次时间
		/// </summary>
		/// <param name="time"></param>
		public void AddTotalTime(uint time)
		{
			// Accumulates across calls: recording rounds of 120 and 95 raises totalTime by 215.
			_totalTime += time;
			OnChanged();
		}

		public void SetHighScore (uint score)
        {
            // Overwrites rather than keeping a maximum, unlike AddTotalScore, which accumulates.
            _highScore = score;
            OnChanged();
        }

		public void AddTotalScore (uint score)
        {
            _totalScore += score;
            OnChanged();
        }

		public void SetCurrentWinningStreak (uint val)
		{
			// Current and longest streaks are independent fields. Setting a current streak of 5
			// leaves longestWinningStreak unchanged until SetLongestWinningStreak is called.
			_currentWinningStreak = val;
			OnChanged();
		}

		public void SetCurrentLosingStreak (uint val)
		{
			_currentLosingStreak = val;
			OnChanged();
		}

		public void SetLongestWinningStreak (uint val)
		{
			_longestWinningStreak = val;
			OnChanged();
		}

		public void SetLongestLosingStreak (uint val)
		{
			_longestLosingStreak = val;
			OnChanged();
		}

		public void AddUseTicketWon (uint val)
		{
			// Adds val rather than one, so a caller can record several ticket uses in one call.
			_useTicketWon += val;
			OnChanged();
		}

		public void AddUseTicketPlayed (uint val)
		{
			_useTicketPlayed += val;
			OnChanged();
		}

		//  重置到默认状态
		public void SetDefaultValue ()
		{
			// Used at load when no valid file exists. It flags nothing, because the manager marks
			// the defaults as changed itself.
			_gamesWon = 0;
			_gamesPlayed = 0;

			_totalTime = 0;

			_bestTime = 0;

			_highScore = 0;

			_totalScore = 0;

			_currentWinningStreak = 0;
			_currentLosingStreak = 0;

			_longestWinningStreak = 0;
			_longestLosingStreak = 0;

			_useTicketWon = 0;
			_useTicketPlayed = 0;

			for (int i = 0; i < cReserveCount; i++)
				_reserves[i] = 0;
		}

		//  序列化存储到数组中
		public int Serialize (byte[] bin, int start)
		{
			// The write order is the on-disk layout: win and play counts, then times and scores,
			// then streaks, ticket counts and reserves. DeSerialize must read in the same order.
			int offset = start;
			offset = AppSaverNode.WriteByteByInt(bin, offset, _gamesWon);
			offset = AppSaverNode.WriteByteByInt(bin, offset, _gamesPlayed);

			offset = AppSaverNode.WriteByteByInt(bin, offset, _totalTime);

			offset = AppSaverNode.WriteByteByInt(bin, offset, _bestTime);

			offset = AppSaverNode.WriteByteByInt(bin, offset, _highScore);

			offset = AppSaverNode.WriteByteByInt(bin, offset, _totalScore);

			offset = AppSaverNode.WriteByteByInt(bin, offset, _currentWinningStreak);
			offset = AppSaverNode.WriteByteByInt(bin, offset, _currentLosingStreak);
			offset = AppSaverNode.WriteByteByInt(bin, offset, _longestWinningStreak);
			offset = AppSaverNode.WriteByteByInt(bin, offset, _longestLosingStreak);

			offset = AppSaverNode.WriteByteByInt(bin, offset, _useTicketWon);
			offset = AppSaverNode.WriteByteByInt(bin, offset, _useTicketPlayed);

			for (int i = 0; i < cReserveCount; i++)
				offset = AppSaverNode.WriteByteByInt(bin, offset, _reserves[i]);

			return offset;
		}

		//  从数组中反序列化
		public int DeSerialize (byte[] bin, int start)
		{

			// Returns the offset just past this block, which AppStatisticsData passes on to the
			// next mode's record.
			int offset = start;
			offset = AppSaverNode.ReadByteToInt(bin, offset, out _gamesWon);
			offset = AppSaverNode.ReadByteToInt(bin, offset, out _gamesPlayed);

			offset = AppSaverNode.ReadByteToInt(bin, offset, out _totalTime);

			offset = AppSaverNode.ReadByteToInt(bin, offset, out _bestTime);

			offset = AppSaverNode.ReadByteToInt(bin, offset, out _highScore);

			offset = AppSaverNode.ReadByteToInt(bin, offset, out _totalScore);

			offset = AppSaverNode.ReadByteToInt(bin, offset, out _currentWinningStreak);
			offset = AppSaverNode.ReadByteToInt(bin, offset, out _currentLosingStreak);
			offset = AppSaverNode.ReadByteToInt(bin, offset, out _longestWinningStreak);
			offset = AppSaverNode.ReadByteToInt(bin, offset, out _longestLosingStreak);

			offset = AppSaverNode.ReadByteToInt(bin, offset, out _useTicketWon);
			offset = AppSaverNode.ReadByteToInt(bin, offset, out _useTicketPlayed);

			for (int i = 0; i < cReserveCount; i++)
				offset = AppSaverNode.ReadByteToInt(bin, offset, out _reserves[i]);
			return offset;
		}

    }
}
