/*
 * Declares queries for technician exit notes, on top of the generic repository: a filtered list
 * and the total quantities per technician.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Interface;

public interface IExiteNoteByTechnicianRepository : IRepositoryBase<ExiteNoteByTechnician>
{
    Task<List<ExiteNoteByTechnicianDTO>> GetList(ExiteNoteTechnicianReportFilter Filter);
    Task<List<TotalQuentityByTechnicianDTO>> GetTotalQuentityByTechnician(TotalQuentityByTechnicianFilter Filter);
}
