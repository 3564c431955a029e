/*
 * PenChartImage storage: sync get-all, get and insert; async patient queries for the latest images
 * or a date range; used-at touch and delete by id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
  public interface IPenChartImageDao
  {
    IEnumerable<PenChartImage> GetAll();
    PenChartImage Get(int imageId);
    Task<IEnumerable<PenChartImage>> GetLatest(string patientNumber);
    Task<IEnumerable<PenChartImage>> GetPenChartImages(string patientNumber, DateTime from, DateTime to);
    int Insert(PenChartImage penChartImage);
    Task<int> UpdateUsedAt(int id);
    Task<int> Delete(int imageId);
  }
}
