using System;
using System.Collections.Generic;
using GH1x00Configurator.Common.TrackLog.Data;
using System.Collections;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    /// <summary>
    /// Where a track log came from.
    /// </summary>
    public enum TrackLogSource
    {
        /// <summary>Track log source was not specified</summary>
        Unknown,

        /// <summary>GH1200 device</summary>
        HandheldTrackerDevice,

        /// <summary>Track log from data storage</summary>
        DataStorage,

        /// <summary>Track log loaded from file</summary>
        File
    }

    /// <summary>
    /// Kinds of data a log entry holds; the flags can be combined.
    /// </summary>
    [Flags]
    public enum LogEntryType : byte
    {
        LogEntryGPS = 0x01,
        LogEntry1ByteIO = 0x02,
        LogEntry2ByteIO = 0x04,
        LogEntry4ByteIO = 0x08
    }

    /// <summary>Интерфейс логов</summary>
    public interface ITrackLogCollection : ICollection
    {
        /// <summary>
        /// Indexer over the collection in its stored order.
        /// </summary>
        LogEntry this[int index] { get; set; }

        /// <summary>Индификатор устройства</summary>
        string DeviceId { get; set; }

        /// <summary>Дата создания</summary>
        DateTime Created { get; set; }

        ///// <summary>Добавить лог</summary>
        void Add(LogEntry logEntry);

        ///// <summary>Добавить логи</summary>
        void Add(ITrackLogCollection logs);

        ///// <summary>Добавить логи</summary>
        void Add(LogEntry[] logs);

        ///// <summary>Удалить лог</summary>
        void Remove(LogEntry logEntry);

        ///// <summary>Проверка на состояние нахождения лога в пачке</summary>
        bool Contains(LogEntry logEntry);

        ///// <summary>Очистка пачки</summary>
        void Clear();

        ///// <summary>Получить фильтрованые логи соответсвуя времени</summary>
        ITrackLogCollection FilterByDate(DateTime from, DateTime to);

        ///// <summary>Получить фильтрованые логи соответсвуя времени</summary>
        ITrackLogCollection FilterByDate(DateTime from, DateTime to, DateTimeKind dateTimeKind);
         
        /// <summary>
        /// Asynchronous date filtering. taskId identifies the operation for cancellation and is
        /// reported back with progress and completion.
        /// </summary>
        void FilterTrackLogByDateAsync(DateTime dateFrom, DateTime dateTo, object taskId);
        /// <summary>
        /// Overload that also states the DateTimeKind of dateFrom and dateTo.
        /// </summary>
        void FilterTrackLogByDateAsync(DateTime dateFrom, DateTime dateTo, DateTimeKind dateTimeKind, object taskId);       
        /// <summary>
        /// Cancels the pending date filter started with the same taskId.
        /// </summary>
        void CancelFilteringByDateAsync(object taskId);
        /// <summary>
        /// Raised with the filtered collection when date filtering finishes.
        /// </summary>
        event TrackLogFilterCompletedEventHandler TrackLogFilteredByDate;
        event TrackLogFilterProgressChangedEventHandler FilteringByDateProgressChanged;

        /// <summary>Отфильтровать логи по расстоянию</summary>
        /// <param name="distance">Минимальная дистанция между точками</param>
        ITrackLogCollection FilterByDistance(double distance);

        /// <summary>Отфильтровать логи по расстоянию</summary>
        /// <param name="distance">Минимальная дистанция между точками</param>
        ITrackLogCollection FilterByDistance(double distance, DateTimeKind dateTimeKind);

        /// <summary>Асинхронная функция по фильтрации лога по расстоянию</summary>
        /// <param name="distance">Минимальная дистанция между точками</param>
        void FilterByDistanceAsync(double distance, object taskId);

        /// <summary>
        /// Overload that also states which DateTimeKind dates are reported in.
        /// </summary>
        void FilterByDistanceAsync(double distance, DateTimeKind dateTimeKind, object taskId);

        /// <summary>
        /// Cancels the pending distance filter started with the same taskId.
        /// </summary>
        void CancelFilteringByDistanceAsync(object taskId);
        /// <summary>
        /// Raised when the distance filter finishes.
        /// </summary>
        event TrackLogFilterCompletedEventHandler TrackLogFilteredByDistance;
        event TrackLogFilterProgressChangedEventHandler FilteringByDistanceProgressChanged;

        /// <summary>Отфильтровать логи соответствии времени и расстоянию</summary>
        /// <param name="dateFrom">Дата с которой будет браться лог в таблицу</param>
        /// <param name="dateTo">Дата по которую лог будет браться в таблицу</param>
        /// <param name="distance">Минимальная дистанция между точками</param>
        ITrackLogCollection FilterByDateAndDistance(DateTime dateFrom, DateTime dateTo, double distance);

        /// <summary>Отфильтровать логи соответствии времени и расстоянию</summary>
        /// <param name="dateFrom">Дата с которой будет браться лог в таблицу</param>
        /// <param name="dateTo">Дата по которую лог будет браться в таблицу</param>
        /// <param name="distance">Минимальная дистанция между точками</param>
        ITrackLogCollection FilterByDateAndDistance(DateTime dateFrom, DateTime dateTo, double distance, DateTimeKind dateTimeKind);        
        
        /// <summary>
        /// Асинхронная функция по фильтрации лога по дате и дистанции
        /// </summary>
        /// <param name="dateFrom">Дата с которой будет браться лог в таблицу</param>
        /// <param name="dateTo">Дата по которую лог будет браться в таблицу</param>
        /// <param name="distance">Минимальная дистанция между точками</param>
        void FilterByDateAndDistanceAsync(DateTime dateFrom, DateTime dateTo, double distance, object taskId);

        /// <summary>
        /// Асинхронная функция по фильтрации лога по дате и дистанции
        /// </summary>
        /// <param name="dateFrom">Дата с которой будет браться лог в таблицу</param>
        /// <param name="dateTo">Дата по которую лог будет браться в таблицу</param>
        /// <param name="distance">Минимальная дистанция между точками</param>
        void FilterByDateAndDistanceAsync(DateTime dateFrom, DateTime dateTo, double distance, DateTimeKind dateTimeKind, object taskId);

        /// <summary>
        /// Cancels the pending combined filter started with the same taskId.
        /// </summary>
        void CancelFilteringByDateAndDistanceAsync(object taskId);
        /// <summary>
        /// Raised when the combined date and distance filter finishes.
        /// </summary>
        event TrackLogFilterCompletedEventHandler TrackLogFilteredByDateAndDistance;
        event TrackLogFilterProgressChangedEventHandler FilteringByDateAndDistanceProgressChanged;

        /// <summary>
        /// Returns points that fall within the given percentage ranges of average speed and average
        /// tracking interval.
        /// </summary>
        ITrackLogCollection FilterIncorectPoints(float avgSpeedPercentRange, float avgTrackingIntervalPercentRange);

        /// <summary>Начало, мин. время в пачке</summary>
        DateTime MinDate { get; }

        /// <summary>Конец, макс. время в пачке</summary>
        DateTime MaxDate { get; }

        /// <summary>
        /// Kind (UTC or local) of the dates held in the collection, including MinDate and MaxDate.
        /// </summary>
        DateTimeKind DateTimeKind {get;}
    }
}
