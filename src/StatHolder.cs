/*
 * Records when files are opened and answers queries over those records, passing every read and
 * write through an IStatProvider. Each changing method gets the whole list from the provider,
 * alters it in place and hands the whole list back to SaveAll. When the provider returns null, the
 * changing methods do nothing, CreateStatAsync returns null and GetOpenDatesAsync returns an empty
 * list. A file is identified by the pair of its name and directory path, compared with ordinal
 * string equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FilePageNavigator
{
    public class StatHolder
    {
        private IStatProvider _statProvider;

        public StatHolder(IStatProvider statProvider)
        {
            
            _statProvider = statProvider;
        }

        /// <summary>
        /// Makes the provider drop any loaded list so the next read fetches it again.
        /// </summary>
        public void ResetSource()
        {
            _statProvider.ResetSource();
        }

        public async Task AddStatAsync(string fileName, string dirPath)
        {
            List<FileStatView> statSource = await _statProvider.GetStatSourceAsync();

            if (statSource != null)
            {
                // Each call adds a new entry stamped with the local time, even for a file already
                // listed, so one file gets one entry per opening.
                statSource.Add(new FileStatView
                {
                    FileName = fileName,
                    DirPath = dirPath,
                    OpenDate = DateTime.Now
                });
                _statProvider.SaveAll(statSource);
            }
        }

        /// <summary>
        /// Works like AddStatAsync but returns the new entry, or null when no list could be had.
        /// </summary>
        public async Task<FileStatView> CreateStatAsync(string fileName, string dirPath)
        {
            List<FileStatView> statSource = await _statProvider.GetStatSourceAsync();
            FileStatView fileStat = null;

            if (statSource != null)
            {
                    fileStat = new FileStatView
                    {
                        FileName = fileName,
                        DirPath = dirPath,
                        OpenDate = DateTime.Now
                    };
                    statSource.Add(fileStat);
                _statProvider.SaveAll(statSource);
            }

            return fileStat;
        }

        public async Task RemoveAllStatAsync(string dirPath, string fileName)
        {
            List<FileStatView> statSource = await _statProvider.GetStatSourceAsync();

            if (statSource != null)
            {
                // Removes every entry whose name and directory both match; with no match the list
                // is unchanged but is still saved.
                statSource.RemoveAll(fs => fs.FileName == fileName 
                    && fs.DirPath == dirPath);
                _statProvider.SaveAll(statSource);
            }
        }

        public async Task<List<FileStatView>> GetStatSourceAsync()
        {
            return await _statProvider.GetStatSourceAsync();
        }

        public async Task<IList<DateTime>> GetOpenDatesAsync(string dirPath, string fileName)
        {
            List<FileStatView> statSource = await _statProvider.GetStatSourceAsync();

            if (statSource != null)
            {
                return statSource
                    .Where(fs => fs.FileName == fileName
                    && fs.DirPath == dirPath)
                    .Select(fs => fs.OpenDate)
                    .ToList();

            }

            return new List<DateTime>();
        }

        /// <summary>
        /// Rewrites every entry that has the second directory and name so that it carries the first
        /// pair instead, keeping its open date.
        /// </summary>
        public async void CombineStat(string dirPathEx, string fileNameEx, 
            string dirPathNotEx, string fileNameNotEx)
        {
            var statSource = await _statProvider.GetStatSourceAsync();

            if (statSource != null)
            {
                var stats = statSource
                    .Where(fsv => fsv.DirPath == dirPathNotEx
                    && fsv.FileName == fileNameNotEx)
                    .ToList();
                foreach (var fsv in stats)
                {
                    fsv.DirPath = dirPathEx;
                    fsv.FileName = fileNameEx;
                }

                _statProvider.SaveAll(statSource);
            }
        }
    }
}
