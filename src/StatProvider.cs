/*
 * Keeps the file-open records from OpenFiles.xml in memory; GetStatSourceAsync reads the file on a
 * worker thread only while nothing is cached, and ResetSource clears the cache.
 */
using System;
using System.Collections.Generic;
using FilePageNavigator.Common;
using System.Threading.Tasks;

namespace FilePageNavigator
{
    public class StatProvider : IStatProvider
    {
        private XMLFileService<FileStatView> _statService;
        private List<FileStatView> _statSource;

        public StatProvider()
        {
            _statService = new XMLFileService<FileStatView>("OpenFiles.xml");
        }

        public async Task<List<FileStatView>> GetStatSourceAsync()
        {
            try
            {
                if (_statSource == null)
                {
                    var result = await Task.Run(() => _statService.GetAll());
                    // Only a result whose second item is null is cached; otherwise null is
                    // returned and the next call reads the file again.
                    if (result.Item2 == null)
                    {
                        _statSource = result.Item1;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from loading yields null, which StatHolder treats as having no
                // data.
                return null;
            }

            return _statSource;
        }

        public void SaveAll(List<FileStatView> statSource)
        {
            _statService.SaveAll(statSource);
        }

        public void ResetSource()
        {
            _statSource = null;
        }
    }

    
}
